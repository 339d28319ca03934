using System.Collections.Generic;
using SPF.Client.Schema.Model;
using SPF.Client.Schema.Interface;

namespace Helpers
{
    /// <summary>
    /// Wraps one section node of a form and builds its display items lazily.
    /// </summary>
    public class SPFSection
    {
        #region private members
        private SPF.Client.Schema.Model.StructuredObject _spfSection = null;
        private List<SPFDisplayItem> spfDisplayItems = null;
        #endregion

        #region public constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="SPFSection"/> class.
        /// </summary>
        /// <param name="spfSection">Section in SPF.</param>
        public SPFSection(SPF.Client.Schema.Model.StructuredObject spfSection)
        {
            _spfSection = spfSection;
        }
        #endregion

        #region public properties
        /// <summary>
        /// Returns interface associated with section.
        /// </summary>
        public SPF.Client.Schema.Interface.ISPFSection ISPFSection
        {
            get
            {
                return _spfSection?.IObject.Interfaces["ISPFSection"] as SPF.Client.Schema.Interface.ISPFSection;
            }
        }

        /// <summary>
        /// Returns indicator whether section is visible on a form.
        /// </summary>
        public bool IsVisibleOnForm
        {
            get
            {
                // A section without ISPFSection counts as not visible.
                return ISPFSection != null && ISPFSection.SPFBoolVisible;
            }
        }

        /// <summary>
        /// Returns all the display items in a section.
        /// </summary>
        public List<SPFDisplayItem> DisplayItems
        {
            // Cached on first read. The NewValue entries stored on these items survive, and
            // ExtractQuery reads them.
            get
            {
                if (spfDisplayItems == null)
                {
                    spfDisplayItems = new List<SPFDisplayItem>();
                    // Throws if the section node is null, which happens when a "Rel" node has no
                    // usable first child.
                    foreach (SPF.Client.Schema.Model.StructuredObject sectionDisplayItem in _spfSection.Children)
                    {
                        spfDisplayItems.Add(new SPFDisplayItem(sectionDisplayItem));
                    }
                }
                return spfDisplayItems;
            }
        }
        #endregion
    }
}
