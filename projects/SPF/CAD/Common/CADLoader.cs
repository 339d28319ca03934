/*
 * Loads a CAD model from an XML file and lets the user review it. LoadCADModel checks that the
 * file exists, builds a CADAssemblyTree from the login user and the path, and loads that tree. It
 * then shows a modal CADReview over the resulting assembly and stores the dialog's result, which
 * callers read through DialogResult.
 */
using System;

using SPF.Client.Schema.Collection;
using SPF.Client.Schema.Interface;
using SPF.Client.Schema.Model;
using System.Windows.Forms;
using System.IO;
using SPF.Common.Reference;
using SPF.Client.Search;
using SPF.Client.Administration;


namespace CAD.Common
{
    class CADLoader
    {
        private RENVATECLoginUser mobjLoginUser;
        private string mstrCADModelXML = string.Empty;
        /// <summary>
        /// Stays None until LoadCADModel reaches the review dialog, including when it throws before
        /// that point.
        /// </summary>
        private DialogResult mobjDialogResult = DialogResult.None;

        #region constructor

        public CADLoader(RENVATECLoginUser pobjLoginUser)
        {
            this.mobjLoginUser = pobjLoginUser;
        }
        #endregion constructor

        #region

        public DialogResult DialogResult
        {
            get { return mobjDialogResult; }
        }

        public void LoadCADModel(string CADModelXMLFile)
        {
            if (!File.Exists(CADModelXMLFile))
            {
                throw (new Exception("CAD Model XML file doesn't exist, file: " + CADModelXMLFile));
            }

            CADAssemblyTree cadTree = new CADAssemblyTree(mobjLoginUser, CADModelXMLFile);
            cadTree.LoadAssemblyTree();

            using (CADReview cadReview = new CADReview(mobjLoginUser, cadTree.CADAssembly))
            {
                mobjDialogResult = cadReview.ShowDialog();
                if (mobjDialogResult == DialogResult.OK)
                {
                }
            }
        }
        #endregion

    }
}
