/*
 * Wraps a form response and exposes its first container object as the form, plus a list of
 * sections built on first use. When building sections, a child whose class is "Rel" is unwrapped
 * to its first child, so each SPFSection gets the section object itself.
 */
using System;
using System.Collections.Generic;

namespace Helpers
{
    public class SPFForm
    {
        #region private members
        private SPF.Client.Schema.Interface.FormResponseObj _formResponse = null;
        private SPF.Client.Schema.Interface.ISPFMethod _method = null;
        /// <summary>
        /// Null until Sections is first read, then cached for the life of this object.
        /// </summary>
        private List<SPFSection> spfSections = null;
        #endregion

        #region public constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="SPFForm"/> class.
        /// </summary>
        /// <param name="formResponse">Form Respone Object.</param>
        public SPFForm(SPF.Client.Schema.Interface.FormResponseObj formResponse, SPF.Client.Schema.Interface.ISPFMethod i_Method)
        {
            _formResponse = formResponse;
            _method = i_Method;
        }
        #endregion

        #region public properties
        public SPF.Client.Schema.Interface.FormResponseObj FormResponse
        {
            get
            {
                return _formResponse;
            }
        }

        public SPF.Client.Schema.Interface.ISPFForm ISPFForm
        {
            get
            {
                // The form is the first object in the response's container; null when there is no
                // response.
                SPF.Client.Schema.Model.StructuredObject form = _formResponse?.Container[0];
                return form?.IObject.Interfaces["ISPFForm"] as SPF.Client.Schema.Interface.ISPFForm;
            }
        }

        public List<SPFSection> Sections
        {
            get
            {
                // If no form is found the list stays null and the build is tried again on the next
                // read.
                if (spfSections == null)
                {
                    SPF.Client.Schema.Model.StructuredObject form = _formResponse?.Container[0];
                    if (form != null)
                    {
                        spfSections = new List<SPFSection>();
                        foreach (SPF.Client.Schema.Model.StructuredObject section in form.Children)
                        {
                            // A relationship child wraps the section: for form → Rel → Section,
                            // the SPFSection is built from Section.
                            if (section.IObject.ClassDefinitionUID == "Rel")
                                spfSections.Add(new SPFSection(section.Children[0] as SPF.Client.Schema.Model.StructuredObject));
                            else
                                spfSections.Add(new SPFSection(section));
                        }
                    }
                }
                // Null when there is no form response; otherwise the same cached list on every
                // read.
                return spfSections;
            }
        }
        #endregion
    }

}
