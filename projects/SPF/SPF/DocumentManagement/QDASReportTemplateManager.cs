/*
 * Creates, revises and queries report-template documents through the RENVATECDocumentManager base
 * class. The three public create methods differ only in the object the template is linked to: the
 * configuration top, a given factory, or a part revision. All three go through CreateTemplate. It
 * fills in defaults for vault, revision scheme and owning group, finds or builds the template
 * document class, creates the document and its link, and commits a single container. The class
 * object and the default revision scheme are looked up once and then cached in fields for the life
 * of the manager instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SPF.Client.Schema;
using SPF.Client.Schema.Interface;
using SPF.Client.Administration;
using SPF.Client.Schema.Collection;
using SPF.Client.Schema.Model;
using System.IO;

namespace SPF.DocumentManagement
{
    using Utilities = SPF.Client.Schema.Utilities;
    public class QDASReportTemplateManager : RENVATECDocumentManager
    {
        /// <summary>
        /// UID and display name of the document class, which is searched for in the SPFREFERENCE
        /// domain and created under these values if it is absent.
        /// </summary>
        const string QDASReportTemplateClassUID = "DC_QDAS_Report_Template_1";
        const string QDASReportTemplateClassName = "QDAS Report Template";

        /// <summary>
        /// Session taken from the login user in the constructor; it is passed by ref to every
        /// ObjectDictionary this class builds.
        /// </summary>
        private SPFSession mobjSPFSession = null;
        /// <summary>
        /// Cached template class; null until GetQDASReportTemplateClass first finds or creates it,
        /// then reused for every later template.
        /// </summary>
        private IObject mobjQDASReportTemplateClass = null;
        /// <summary>
        /// Cached default revision scheme, filled on the first call to GetDefaultRevisionScheme.
        /// </summary>
        private IObject _defaultRevisionScheme = null;

        public QDASReportTemplateManager(RENVATECLoginUser loginUser) : base(loginUser)
        {
            mobjSPFSession = loginUser.SPFSession;
        }

        // Use this method to create QDas template for enterprise.
        public void CreateTemplateForEnterprise(string pstrDocName, string pstrDocDesc, FileInfo pobjTemplateFile, IObject pobjRevisionScheme = null, IObject pobjOwningGroup = null)
        {
            // Enterprise templates are linked to the configuration top object supplied by the base
            // class.
            IObject objConfigurationTop = GetConfigurationTop();

            CreateTemplate(pstrDocName, pstrDocDesc, pobjTemplateFile, objConfigurationTop, pobjRevisionScheme, pobjOwningGroup);
        }

        // Use this method to create QDas template for factory.
        public void CreateTemplateForFactory(string pstrDocName, string pstrDocDesc, FileInfo pobjTemplateFile, IObject pobjFactory, IObject pobjRevisionScheme = null, IObject pobjOwningGroup = null)
        {
            CreateTemplate(pstrDocName, pstrDocDesc, pobjTemplateFile, pobjFactory, pobjRevisionScheme, pobjOwningGroup);
        }

        // Use this method to create QDas template for part.
        public void CreateTemplateForPart(string pstrDocName, string pstrDocDesc, FileInfo pobjTemplateFile, ISPFDocumentRevision pobjPartRevision, IObject pobjRevisionScheme = null, IObject pobjOwningGroup = null)
        {
            // Part templates link to the revision's underlying IObject; a null revision throws
            // here, before CreateTemplate runs.
            CreateTemplate(pstrDocName, pstrDocDesc, pobjTemplateFile, pobjPartRevision.IObject, pobjRevisionScheme, pobjOwningGroup);
        }

        protected IObject GetDefaultRevisionScheme()
        {
            // A null lookup result is not cached, so every later call repeats the lookup until it
            // finds the scheme.
            if (_defaultRevisionScheme == null)
                _defaultRevisionScheme = LoginUser.SPFSession.GetObjectByUIDAndDomain("RS_SPFRevisionScheme", "ADMIN");

            return _defaultRevisionScheme;
        }

        // Use this method to create QDas report template document
        private void CreateTemplate(string pstrDocName, string pstrDocDesc, FileInfo pobjTemplateFile, IObject pobjRelatedObject, IObject pobjRevisionScheme, IObject pobjOwningGroup)
        {
            try
            {
                // All new objects and relationships are gathered in this one container, so nothing
                // is stored until the Commit at the end.
                IObjectDictionary objDocumentContainer = new ObjectDictionary(ref this.mobjSPFSession);

                if (pobjRelatedObject != null)
                {
                    // Only objects carrying one of these two interfaces may own a template; any
                    // other object throws, with its class definition UID in the message.
                    if (!(pobjRelatedObject.Interfaces.Contains("IMMSExternalProductRevision") || pobjRelatedObject.Interfaces.Contains("ISPFConfigurationItem")))
                        throw new Exception("Not a support object to have QDas Report Template. Class Definition UID: " + pobjRelatedObject.ClassDefinitionUID);
                }

                // The vault always comes from the base class, while a missing revision scheme or
                // owning group falls back to the default.
                IObject objVault = GetDefaultVault();
                if (pobjRevisionScheme == null)
                    pobjRevisionScheme = GetDefaultRevisionScheme();
                if (pobjOwningGroup == null)
                    pobjOwningGroup = GetDefaultOwningGroup();

                // The container is passed so that a newly created class object is committed
                // together with the document.
                IObject objQDasReportTemplateClass = GetQDASReportTemplateClass(objDocumentContainer);

                List<FileInfo> lstMainDocument = new List<FileInfo>();
                // A null or nonexistent file is skipped, so the document is created without a main
                // file instead of failing.
                if (pobjTemplateFile != null && pobjTemplateFile.Exists)
                    lstMainDocument.Add(pobjTemplateFile);

                List<string> classifications = new List<string>();
                classifications.Add("IQDASReportTemplateMaster");

                // The document is built in the container as an SPFTemplateVersion with the
                // IQDASReportTemplateMaster classification. A null result skips the link, but the
                // container is still committed.
                ISPFDocumentMaster objTemplateVersion = OnCreateDocument(objDocumentContainer, "SPFTemplateVersion", pstrDocName, pstrDocDesc, classifications, objQDasReportTemplateClass,
                    pobjRevisionScheme, pobjOwningGroup, objVault, lstMainDocument);

                if( objTemplateVersion != null )
                {
                    // The relationship type depends on the related object: SPFDesignDocRevision
                    // objects get the part relationship and all others get the configuration one.
                    // For example, a factory object is linked with
                    // RENVATECConfigurationQDasReportTemplate.
                    string strRelUid = "RENVATECConfigurationQDasReportTemplate";
                    if(pobjRelatedObject.ClassDefinitionUID == "SPFDesignDocRevision" )
                        strRelUid = "RENVATECPartQDasReportTemplate";

                    IRel relTemplate = Utilities.CreateRel(LoginUser.SPFSession, strRelUid, pobjRelatedObject, objTemplateVersion.IObject);
                    objDocumentContainer.Add(relTemplate.IObject);
                }

                objDocumentContainer.Commit();
            }
            catch (Exception)
            {
                // Rethrows the same exception with its stack trace intact.
                throw;
            }
        }

        // Use this method to revision document by the same template file.
        public void CreateTemplateRevision(ISPFDocumentMaster pobjDocumentMaster, FileInfo pobjTemplateFile)
        {
            // Revising uses its own container and needs no class object, because the master
            // already exists.
            IObjectDictionary objDocumentContainer = new ObjectDictionary(ref this.mobjSPFSession);

            List<FileInfo> lstMainDocument = new List<FileInfo>();
            if (pobjTemplateFile != null && pobjTemplateFile.Exists)
                lstMainDocument.Add(pobjTemplateFile);

            // An empty file list means no file is attached to the new revision.
            OnReviseDocument(objDocumentContainer, "SPFTemplateVersion", pobjDocumentMaster, lstMainDocument);

            objDocumentContainer.Commit();
        }

        /// <summary>
        /// Same query as QueryTemplates, scoped to the configuration top object.
        /// </summary>
        public IObjectDictionary QueryTemplatesForEnterprise(DateTime startDateTime, DateTime endDateTime, RENVATECSortOrder sortOrder = RENVATECSortOrder.ASC, string sortProperty = "CreationDate")
        {
            return QueryTemplates(GetConfigurationTop(), startDateTime, endDateTime, sortOrder, sortProperty);
        }

        // Use this method to query report templates associated with factory or part
        public IObjectDictionary QueryTemplates(IObject relatedFactoryOrPart, DateTime startDateTime, DateTime endDateTime, RENVATECSortOrder sortOrder = RENVATECSortOrder.ASC, string sortProperty = "CreationDate")
        {
            IObjectDictionary objDocuments = null;

            // The search runs on the server through the named method. The related object's node is
            // sent as a query element; without it, the request carries only the dates and the sort
            // settings.
            ServerRequest objServerRequest = new ServerRequest(this.LoginUser.SPFSession, "RENVATECWebGetReportDataNew");
            if (relatedFactoryOrPart != null)
                objServerRequest.AddQueryElement(relatedFactoryOrPart.GetNode());

            // Both dates are treated as local times and converted to the server's string format.
            objServerRequest.AddQueryElement("StartDate", SPFDate.CreateLocal(startDateTime).ToServerString());
            objServerRequest.AddQueryElement("EndDate", SPFDate.CreateLocal(endDateTime).ToServerString());
            objServerRequest.AddQueryElement("SortProperty", sortProperty);
            // Only ASC is sent explicitly; DESC and NONE add no SortOrder element at all.
            if (sortOrder == RENVATECSortOrder.ASC)
            {
                objServerRequest.AddQueryElement("SortOrder", "ASC");
            }

            objServerRequest.Execute();

            // Failures are checked before exceptions; when only exceptions are present, the first
            // one is thrown and the rest are dropped.
            if (objServerRequest.HasFailures())
            {
                throw objServerRequest.GetFailureException();
            }
            if (objServerRequest.HasExceptions())
            {
                throw objServerRequest.GetFailureExceptions()[0];
            }
            // The templates come back in the reply's container, which is returned to the caller.
            objDocuments = this.LoginUser.SPFSession.InstantiateContainer(objServerRequest.Response.SelectSingleNode("/Reply/Container"));
            return objDocuments;
        }

        // Use this method to get the QDas report template document class.
        private IObject GetQDASReportTemplateClass(IObjectDictionary pobjDocumentContainer)
        {
            // Looks up the class once. If it is absent from SPFREFERENCE, it is created in the
            // caller's container, which must be committed for the class to persist.
            if (mobjQDASReportTemplateClass == null)
            {
                mobjQDASReportTemplateClass = mobjSPFSession.GetObjectByUIDAndDomain(QDASReportTemplateClassUID, "SPFREFERENCE");
                if (mobjQDASReportTemplateClass == null)
                    mobjQDASReportTemplateClass = CreateQDASReportTemplateClass(pobjDocumentContainer);
            }

            return mobjQDASReportTemplateClass;
		}

        // Default creation of QDas Report Template class.
        private IObject CreateQDASReportTemplateClass(IObjectDictionary pobjDocumentContainer)
        {
            IObject objVehicleProductClass = null;
            IInterface intf = null;

            try
            {
                // A null container is replaced with a fresh one so the objects can still be built.
                if (pobjDocumentContainer == null)
                    pobjDocumentContainer = new ObjectDictionary(ref this.mobjSPFSession);

                objVehicleProductClass = Utilities.CreateObject(mobjSPFSession, "SPFDocumentClass", QDASReportTemplateClassUID, QDASReportTemplateClassName,
                    QDASReportTemplateClassName);
                // The class is placed in SPFREFERENCE, the same domain GetQDASReportTemplateClass
                // searches, so later lookups find it once it is committed.
                objVehicleProductClass.DomainUID = "SPFREFERENCE";

                // Each interface is added only if it is missing. The property below is set through
                // ISPFObjClass, which is present by then either way.
                if (!objVehicleProductClass.Interfaces.Contains("ISPFObjClass"))
                    intf = objVehicleProductClass.Interfaces.Add("ISPFObjClass");
                objVehicleProductClass.Interfaces["ISPFObjClass"].Properties["SPFClassificationOccurance"].SetValue("1");

                if (!objVehicleProductClass.Interfaces.Contains("ISPFTemplateClass"))
                    intf = objVehicleProductClass.Interfaces.Add("ISPFTemplateClass");

                if (!objVehicleProductClass.Interfaces.Contains("ISPFSubscribableItem"))
                    intf = objVehicleProductClass.Interfaces.Add("ISPFSubscribableItem");

                if (!objVehicleProductClass.Interfaces.Contains("ISPFDocumentClass"))
                    intf = objVehicleProductClass.Interfaces.Add("ISPFDocumentClass");

                pobjDocumentContainer.Add(objVehicleProductClass);

                // An enum entry in the SCHEMA domain is created alongside the class and linked to
                // it in both directions below.
                IObject objVehicleProductEnum = Utilities.CreateObject(mobjSPFSession, "EnumEnum", "e1QDasReportTemplate", "QDas Report Template", "");
                objVehicleProductEnum.DomainUID = "SCHEMA";

                if (!objVehicleProductEnum.Interfaces.Contains("IEnumEnum"))
                    objVehicleProductEnum.Interfaces.Add("IEnumEnum");
                objVehicleProductEnum.Interfaces["IEnumEnum"].Properties["EnumNumber"].SetValue("3020");
                pobjDocumentContainer.Add(objVehicleProductEnum);

                // Makes the new class a member of the DC_Template_Documents_1 class and adds its
                // enum to the e1TemplateDocuments enum list.
                IObject objSourceObj = mobjSPFSession.GetObjectByUIDAndDomain("DC_Template_Documents_1", "SPFREFERENCE");
                IRel relDocumentClass = Utilities.CreateRel(mobjSPFSession, "SPFClassMember", objSourceObj, objVehicleProductClass);
                pobjDocumentContainer.Add(relDocumentClass.IObject);

                IRel relDocumentEnum = Utilities.CreateRel(mobjSPFSession, "SPFEnumEnumObjClass", objVehicleProductEnum, objVehicleProductClass);
                pobjDocumentContainer.Add(relDocumentEnum.IObject);

                objSourceObj = mobjSPFSession.GetObjectByUIDAndDomain("e1TemplateDocuments", "SCHEMA");
                IRel relClassEnumList = Utilities.CreateRel(mobjSPFSession, "Contains", objSourceObj, objVehicleProductEnum);
                pobjDocumentContainer.Add(relClassEnumList.IObject);

                // This class-to-enum link complements the enum-to-class link created above.
                IRel relProductEnum = Utilities.CreateRel(mobjSPFSession, "SPFObjClassEnumEnum", objVehicleProductClass, objVehicleProductEnum);
                pobjDocumentContainer.Add(relProductEnum.IObject);
            }
            catch (Exception)
            {
                throw;
            }

            return objVehicleProductClass;
        }
    }
}
