/*
 * Builds an SPFForm for a form-purpose mode taken from the login user, then turns the filled-in
 * form into a query request. Each of the three GetForm methods looks up the form purpose for the
 * mode, keeps the method's ISPFMethod interface and wraps the form purpose's response in a new
 * SPFForm, replacing any earlier form and method. ExtractQuery reads that stored form and method,
 * so one GetForm method must run before it. It adds interface and class criteria from the form
 * response, then lets every display item of every section add its own criteria to the same
 * request.
 */
using System;
using System.Collections.Generic;

namespace Helpers
{
    public class FormHelper
    {
        #region private members
        /// <summary>
        /// Source of the form purposes and of the session used for queries; set only by the
        /// constructor.
        /// </summary>
        private RENVATECLoginUser _loginUser = null;
        /// <summary>
        /// Null until a GetForm method runs; each call replaces it.
        /// </summary>
        private SPFForm _spfForm = null;
        /// <summary>
        /// Null until a GetForm method runs; shared by the new SPFForm and by ExtractQuery.
        /// </summary>
        private SPF.Client.Schema.Interface.ISPFMethod _method = null;
        #endregion

        #region public constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="FormHelper"/> class.
        /// </summary>
        /// <param name="loginUser">Login User</param>
        public FormHelper(RENVATECLoginUser loginUser)
        {
            _loginUser = loginUser;
        }
        #endregion

        #region public properties
        public SPFForm Form
        {
            get
            {
                return _spfForm;
            }
        }

        public SPF.Client.Schema.Interface.ISPFMethod Method
        {
            get
            {
                return _method;
            }
        }

        #endregion

        #region private methods
        /// <summary>
        /// OnGetFormPurpose for a specific formpurpose mode
        /// </summary>
        private SPF.Client.Schema.Interface.ISPFFormPurpose GetFormPurpose(SPF.Client.Schema.Interface.SPFFormModes formMode)
        {
            // Scans the login user's form purposes in order and returns the first whose mode
            // matches, so if two share a mode the earlier one wins.
            SPF.Client.Schema.Collection.IObjectEnumerator formPurposeEnumerator = _loginUser.FormPurposes.GetEnumerator();
            while (((System.Collections.IEnumerator)formPurposeEnumerator).MoveNext())
            {
                // Each enumerated object is used through its ISPFFormPurpose interface.
                SPF.Client.Schema.Interface.ISPFFormPurpose formPurpose = (SPF.Client.Schema.Interface.ISPFFormPurpose)(object)formPurposeEnumerator.Value.Interfaces["ISPFFormPurpose"];
                if (formPurpose.SPFFormPurposeMode == formMode)
                {
                    return formPurpose;
                }
            }
            // Reached when no form purpose has the requested mode.
            return null;
        }
        #endregion public methods

        /// <summary>
        /// Get a form using a ClassDefinition
        /// </summary>
        /// <param name="classDef">SPF Class Definition</param>
        /// <param name="spfMethod">SPF Method</param>
        public void GetFormByClassDef(SPF.Client.Schema.Interface.SPFFormModes formMode, SPF.Client.Schema.Interface.IObject classDef, SPF.Client.Schema.Interface.IObject spfMethod)
        {
            SPF.Client.Schema.Interface.ISPFFormPurpose formPurpose = GetFormPurpose(formMode);
            // The cast gives null when the method object has no ISPFMethod interface, and that
            // null is stored and passed on.
            _method = spfMethod.Interfaces["ISPFMethod"] as SPF.Client.Schema.Interface.ISPFMethod;
            _spfForm = new SPFForm(formPurpose.GetFormByClassDef(classDef, _method), _method);
        }

        /// <summary>
        /// Get a form using a SPF Object
        /// </summary>
        /// <param name="spfObject">SPF Object</param>
        /// <param name="spfMethod">SPF Method</param>
        public void GetFormForObject(SPF.Client.Schema.Interface.SPFFormModes formMode, SPF.Client.Schema.Interface.IObject spfObject, SPF.Client.Schema.Interface.IObject spfMethod)
        {
            SPF.Client.Schema.Interface.ISPFFormPurpose formPurpose = GetFormPurpose(formMode);
            _method = spfMethod.Interfaces["ISPFMethod"] as SPF.Client.Schema.Interface.ISPFMethod;
            _spfForm = new SPFForm(formPurpose.GetFormForObject(spfObject, _method), _method);
        }

        /// <summary>
        /// Get a Form using a SPF Classification
        /// </summary>
        /// <param name="spfClassification">SPF Classification</param>
        /// <param name="pstrRelDefToClassDef">RelDef to the ClassDef</param>
        /// <param name="spfMethod">SPF Method</param>
        public void GetFormByClassification(SPF.Client.Schema.Interface.SPFFormModes formMode, SPF.Client.Schema.Interface.IObject spfClassification, string pstrRelDefToClassDef, SPF.Client.Schema.Interface.IObject spfMethod)
        {
            SPF.Client.Schema.Interface.ISPFFormPurpose formPurpose = GetFormPurpose(formMode);
            _method = spfMethod.Interfaces["ISPFMethod"] as SPF.Client.Schema.Interface.ISPFMethod;
            _spfForm = new SPFForm(formPurpose.GetFormByClassification(spfClassification, pstrRelDefToClassDef, _method), _method);
        }

        /// <summary>
        /// Extracts a query for item search
        /// </summary>
        /// <param name="queryMenuItem"> query menu item</param>
        /// <param name="restrictedQuery">restricted query</param>
        /// <param name="countOnly">count only as string</param>
        /// <returns>SPF.Client.Administration.QueryRequest</returns>
        public SPF.Client.Administration.QueryRequest ExtractQuery(SPF.Client.Schema.Interface.ISPFMenuItem queryMenuItem, bool restrictedQuery = false, bool countOnly = false)
        {
            SPF.Client.Administration.SPFSession spfSession = _loginUser.SPFSession;
            SPF.Client.Schema.Collection.ObjectDictionary container = new SPF.Client.Schema.Collection.ObjectDictionary(ref spfSession);

            // The method's SPFArgument9 string is turned into the query's config behaviour by the
            // session.
            SPF.Client.Administration.QueryRequest.ConfigBehaviour queryConfigBehaviour = spfSession.GetQueryConfigBehaviourFromString(_method.SPFArgument9);

            // Stays empty when the method's object is a dummy object; otherwise it is that
            // object's UID.
            string targetClassUID = "";
            if (!_method.IObject.IsDummyObject)
            {
                targetClassUID = _method.IObject.UID;
            }

            // Null when the menu item has no ISPFGUIAccessControl interface, because of the
            // as-cast.
            SPF.Client.Schema.Interface.ISPFGUIAccessControl guiAccessControl = queryMenuItem.IObject.Interfaces["ISPFGUIAccessControl"] as SPF.Client.Schema.Interface.ISPFGUIAccessControl;
            SPF.Client.Administration.QueryRequest query = new SPF.Client.Administration.QueryRequest(spfSession, countOnly, _method.SPFArgument6, targetClassUID, restrictedQuery, guiAccessControl, queryConfigBehaviour);

            // The primary interface criterion is added only when the form response has one.
            if (_spfForm.FormResponse.PrimaryInterface != null)
            {
                query.AddQueryInterface(_spfForm.FormResponse.PrimaryInterface.UID);
            }
            // Limits results to objects whose ObjDefUID equals the UID of the form's class
            // definition.
            query.AddQueryPropertyWithCriteria("IObject", "ObjDefUID", "=", _spfForm.FormResponse.ClassDef.UID);
            // Sections are built once and cached by the form, so values typed into those same
            // display items are the ones read here.
            foreach (SPFSection spfSection in _spfForm?.Sections)
            {
                foreach (SPFDisplayItem displayItem in spfSection.DisplayItems)
                {
                    // Every display item adds criteria from its NewValue into this one request at
                    // complex level 0, sharing one container; items with an empty NewValue add
                    // nothing.
                    displayItem.SetQueryItems(_method.IObject, container, query, 0);
                }
            }
            // The request is only built here; it is not executed.
            return query;
        }
    }
}
