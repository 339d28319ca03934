/*
 * Wraps one CAD file object belonging to a CADRevision, exposing its name and creation details
 * and, through its ISPFFile interface, a view URL and a download into a folder.
 */
using System;
using SPF.Client.Administration;
using SPF.Client;
using SPF.Client.Schema.Interface;

namespace SPFMMSAdapter
{
    public class RENVATECFile
    {
        #region variables
        CADRevision _cadRevision = null;
        IObject _renvatecFile = null;
        /// <summary>
        /// Empty until GetCADViewURL stores a prepared URL.
        /// </summary>
        private string _cadViewURL = string.Empty;
        private string _myVRViewURL = string.Empty;
        #endregion

        #region Constructors
        public RENVATECFile(CADRevision cadRevision, IObject renvatecFile)
        {
            _cadRevision = cadRevision;
            _renvatecFile = renvatecFile;
        }
        #endregion

        #region Properties
        public CADRevision CADRevision
        {
            get
            {
                return _cadRevision;
            }
        }

        public string Name
        {
            get
            {
                return _renvatecFile.Name;
            }
        }

        public DateTime CreationDate
        {
            get
            {
                return _renvatecFile.CreationDate.ServerDate;
            }
        }

        public string CreationUser
        {
            get
            {
                return _renvatecFile.CreationUser;
            }
        }

        /// <summary>
        /// Returns the IObject view of the wrapped object rather than the field itself.
        /// </summary>
        public IObject FileObject
        {
            get
            {
                return _renvatecFile.IObject;
            }
        }
        #endregion

        public string GetCADViewURL()
        {
            // The URL is prepared and stored on the first request; if the file gives an empty URL
            // the cache stays empty, so PrepareForView runs again on the next call.
            if (string.IsNullOrEmpty(_cadViewURL))
            {
                ISPFFile cadFile = (ISPFFile)_renvatecFile.Interfaces["ISPFFile"];
                cadFile.PrepareForView();
                _cadViewURL = cadFile.URL;
            }
            return _cadViewURL;
        }

        /// <summary>
        /// Returns the string that ISPFFile.Download gives back, whereas InspectionPlan.Save
        /// ignores it.
        /// </summary>
        public string Save(string saveToFolder)
        {
            ISPFFile cadFile = (ISPFFile)_renvatecFile.Interfaces["ISPFFile"];
            return cadFile.Download(saveToFolder);
        }

    }
}
