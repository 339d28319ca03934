// Stand-in for the PLM server client SDK: the data of one server object (class definition, interfaces,
// property strings), its client-side object, and the typed interfaces the SPF component casts to.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using SPF.Client.Administration;
using SPF.Client.Schema;
using SPF.Client.Schema.Collection;
using SPF.Client.Schema.Interface;
using SPF.Client.Schema.Model;

namespace SPF.Client.Schema.Model
{
    /// <summary>
    /// The data of one object as the server keeps it: class definition UID and, per interface, the
    /// property strings. In XML an object is an element named after its class definition with one
    /// child element per interface, whose attributes are the properties.
    /// </summary>
    internal class ObjectData
    {
        public ObjectData(string pstrClassDef)
        {
            ClassDefinitionUID = pstrClassDef;
            var io = Interface("IObject", true);
            io["UID"] = NewUID();
            io["OBID"] = NewUID();
        }

        private ObjectData() { }

        public string ClassDefinitionUID;
        public readonly Dictionary<string, Dictionary<string, string>> Interfaces = new Dictionary<string, Dictionary<string, string>>();
        public readonly List<string> InterfaceOrder = new List<string>();

        public string UID { get => Get("IObject", "UID"); set => Interface("IObject", true)["UID"] = value; }
        public string Name => Get("IObject", "Name");

        public static string NewUID() => Guid.NewGuid().ToString("N").ToUpperInvariant();

        public Dictionary<string, string> Interface(string pstrName, bool pblnCreate)
        {
            Dictionary<string, string> props;
            if (!Interfaces.TryGetValue(pstrName, out props) && pblnCreate)
            {
                props = new Dictionary<string, string>();
                Interfaces[pstrName] = props;
                InterfaceOrder.Add(pstrName);
            }
            return props;
        }

        public string Get(string pstrInterface, string pstrProperty)
        {
            string v = null;
            Interface(pstrInterface, false)?.TryGetValue(pstrProperty, out v);
            return v ?? "";
        }

        public bool Has(string pstrInterface) => Interfaces.ContainsKey(pstrInterface);

        public ObjectData Clone()
        {
            var c = new ObjectData { ClassDefinitionUID = ClassDefinitionUID };
            foreach (var name in InterfaceOrder) { c.Interfaces[name] = new Dictionary<string, string>(Interfaces[name]); c.InterfaceOrder.Add(name); }
            return c;
        }

        /// <summary>Copies every interface and property of another object's data over this one.</summary>
        public void Merge(ObjectData pobjOther)
        {
            foreach (var name in pobjOther.InterfaceOrder)
            {
                var target = Interface(name, true);
                foreach (var p in pobjOther.Interfaces[name]) target[p.Key] = p.Value;
            }
        }

        public XmlElement ToXml(XmlDocument pobjDoc)
        {
            var e = pobjDoc.CreateElement(XmlConvert.EncodeLocalName(ClassDefinitionUID));
            foreach (var name in InterfaceOrder)
            {
                var i = pobjDoc.CreateElement(XmlConvert.EncodeLocalName(name));
                foreach (var p in Interfaces[name]) if (p.Value != null) i.SetAttribute(XmlConvert.EncodeLocalName(p.Key), p.Value);
                e.AppendChild(i);
            }
            return e;
        }

        public static ObjectData FromXml(XmlElement pobjElement)
        {
            var d = new ObjectData { ClassDefinitionUID = XmlConvert.DecodeName(pobjElement.LocalName) };
            foreach (XmlNode n in pobjElement.ChildNodes)
            {
                if (!(n is XmlElement i)) continue;
                var props = d.Interface(XmlConvert.DecodeName(i.LocalName), true);
                foreach (XmlAttribute a in i.Attributes) props[XmlConvert.DecodeName(a.LocalName)] = a.Value;
            }
            if (string.IsNullOrEmpty(d.UID)) d.UID = NewUID();
            if (string.IsNullOrEmpty(d.Get("IObject", "OBID"))) d.Interface("IObject", true)["OBID"] = NewUID();
            return d;
        }
    }

    /// <summary>The client's copy of one server object. Changes reach the server only when committed.</summary>
    public class SPFObject : InterfaceBase, IObject
    {
        internal const string DeleteInstructionClass = "DeleteInstruction";
        private readonly SPFSession mobjSession;

        internal SPFObject(SPFSession pobjSession, ObjectData pobjData) { mobjSession = pobjSession; Data = pobjData; }

        internal ObjectData Data { get; }
        internal override SPFObject Owner => this;
        internal override string InterfaceName => "IObject";

        public override string UID => Data.UID;
        public string Name { get => Get("Name"); set => Set("Name", value); }
        public string Description { get => Get("Description"); set => Set("Description", value); }
        public string ClassDefinitionUID => Data.ClassDefinitionUID;
        public string OBID => Get("OBID");
        public string DomainUID { get => Get("DomainUID"); set => Set("DomainUID", value); }
        public string InternalName => Get("InternalName").Length > 0 ? Get("InternalName") : Name;
        public SPFDateValue LastUpdatedDate => SPFDateValue.Parse(Get("LastUpdatedDate")) ?? CreationDate;

        /// <summary>Deletes the object on the server at once.</summary>
        public void Delete()
        {
            var s = mobjSession;
            var container = new ContainerObjectDictionary(ref s);
            container.CreateDeleteInstruction(UID, "Deleted", ClassDefinitionUID);
            container.Commit();
        }
        public string Config => Get("Config");
        public string CreationUser => Get("CreationUser");
        public SPFDateValue CreationDate => SPFDateValue.Parse(Get("CreationDate"));
        public string GUIDisplayAs => Name;
        public bool IsDummyObject => false;
        public SPFSession SPFSession => mobjSession;
        public InterfaceDictionary Interfaces => new InterfaceDictionary(this);

        public IRelDictionary GetEnd1Relationships() => new RelDictionary(mobjSession, mobjSession.Site.RelsOf(UID, true).Select(d => mobjSession.Wrap(d)));
        public IRelDictionary GetEnd2Relationships() => new RelDictionary(mobjSession, mobjSession.Site.RelsOf(UID, false).Select(d => mobjSession.Wrap(d)));
        public IObject GetClass() => mobjSession.GetObjectByName(ClassDefinitionUID, "IClassDef");

        public XmlNode GetObjectNode() { var doc = new XmlDocument(); var e = Data.ToXml(doc); doc.AppendChild(e); return e; }
        public XmlNode GetObjectsNode() => new ObjectDictionary(mobjSession, new[] { (IObject)this }).GetObjectsNode();
        public XmlNode GetNode() => GetObjectNode();

        public override bool Equals(object obj) => obj is IObject o && o.UID == UID;
        public override int GetHashCode() => UID.GetHashCode();
        public override string ToString() => Name;
    }

    /// <summary>Any interface of an object other than IObject, usable as each of the typed interfaces.</summary>
    internal class SPFInterface : InterfaceBase, IRel, IClassDef, IRelDef, IEdgeDef, ISPFDocumentMaster, ISPFDocumentRevision, ISPFDocumentVersion,
        ISPFFile, ISPFFileType, ISPFFileComposition, ISPFRevisionScheme, ISPFConfigurationItem, ISPFWorkflowStep, ISPFObjectWorkflowStep,
        ISPFLoginUser, ISPFMethod, ISPFMenuItem, ISPFGUIAccessControl, ISPFPropertyDef, ISPFForm, ISPFSection, ISPFSectionDisplayItem,
        ISPFDisplayItem, ISPFFormPurpose
    {
        private readonly SPFObject mobjOwner;
        private readonly string mstrName;
        public SPFInterface(SPFObject pobjOwner, string pstrName) { mobjOwner = pobjOwner; mstrName = pstrName; }

        internal override SPFObject Owner => mobjOwner;
        internal override string InterfaceName => mstrName;
        private SPFSession Session => mobjOwner.SPFSession;

        private IObject Related(string pstrRelDef, bool pblnFromEnd1)
        {
            var rels = pblnFromEnd1 ? mobjOwner.GetEnd1Relationships().GetRels(pstrRelDef).GetEnd2s() : mobjOwner.GetEnd2Relationships().GetRels(pstrRelDef).GetEnd1s();
            return rels.Count > 0 ? rels[rels.Count - 1] : null;
        }

        // IRel
        string IRel.UID1 { get => Get("UID1"); set => Set("UID1", value); }
        string IRel.UID2 { get => Get("UID2"); set => Set("UID2", value); }
        string IRel.DefUID { get => Get("DefUID"); set => Set("DefUID", value); }
        string IRel.OrderValue { get => Get("OrderValue"); set => Set("OrderValue", value); }
        IObject IRel.GetEnd1() => Session.GetObjectByUID(Get("UID1"));
        IObject IRel.GetEnd2() => Session.GetObjectByUID(Get("UID2"));

        // IClassDef
        IObject IClassDef.Instantiate(bool pblnAddDefaultInterfaces) => Session.Site.Instantiate(Session, mobjOwner.Name, pblnAddDefaultInterfaces);
        IObjectDictionary IClassDef.Create() => Session.Site.CreateWithRelated(Session, mobjOwner.Name);

        // Documents: master -SPFDocumentRevisions-> revision -SPFRevisionVersions-> version
        IObjectDictionary ISPFDocumentMaster.GetDocumentRevisions() => mobjOwner.GetEnd1Relationships().GetRels("SPFDocumentRevisions").GetEnd2s();
        string ISPFDocumentRevision.SPFMajorRevision { get => Get("SPFMajorRevision"); set => Set("SPFMajorRevision", value); }
        string ISPFDocumentRevision.SPFMinorRevision { get => Get("SPFMinorRevision"); set => Set("SPFMinorRevision", value); }
        string ISPFDocumentRevision.SPFRevState { get => Get("SPFRevState"); set => Set("SPFRevState", value); }
        bool ISPFDocumentRevision.SPFRevUnderChangeInSameConfig { get => GetBool("SPFRevUnderChangeInSameConfig"); set => Set("SPFRevUnderChangeInSameConfig", value); }
        ISPFDocumentMaster ISPFDocumentRevision.GetDocumentMaster() => (ISPFDocumentMaster)Related("SPFDocumentRevisions", false)?.Interfaces["ISPFDocumentMaster"];
        ISPFDocumentVersion ISPFDocumentRevision.GetDocumentVersion() => (ISPFDocumentVersion)Related("SPFRevisionVersions", true)?.Interfaces["ISPFDocumentVersion"];
        int ISPFDocumentVersion.SPFDocVersion { get => GetInt("SPFDocVersion"); set => Set("SPFDocVersion", value); }
        bool ISPFDocumentVersion.SPFIsDocVersionSuperseded { get => GetBool("SPFIsDocVersionSuperseded"); set => Set("SPFIsDocVersionSuperseded", value); }
        object ISPFDocumentVersion.SPFVersionSupersededDate { get => Get("SPFVersionSupersededDate"); set => Set("SPFVersionSupersededDate", value); }
        ISPFDocumentRevision ISPFDocumentVersion.GetDocumentRevision() => (ISPFDocumentRevision)Related("SPFRevisionVersions", false)?.Interfaces["ISPFDocumentRevision"];

        // ISPFFile: the local file, and its upload to the server (SPFServerFolder) or to a vault
        string ISPFFile.SPFLocalDirectory { get => Get("SPFLocalDirectory"); set => Set("SPFLocalDirectory", value); }
        string ISPFFile.SPFLocalFileName { get => Get("SPFLocalFileName"); set => Set("SPFLocalFileName", value); }
        string ISPFFile.SPFLocalHostName { get => Get("SPFLocalHostName"); set => Set("SPFLocalHostName", value); }
        string ISPFFile.URL => Session.Site.FileUrl(mobjOwner.UID);
        FileInfo ISPFFile.LocalFile => new FileInfo(Path.Combine(Get("SPFLocalDirectory"), Get("SPFLocalFileName")));

        void ISPFFile.SetFileInfo(FileInfo pobjFileInfo)
        {
            Set("SPFLocalDirectory", pobjFileInfo.DirectoryName);
            Set("SPFLocalFileName", pobjFileInfo.Name);
            if (string.IsNullOrEmpty(mobjOwner.Name)) mobjOwner.Name = pobjFileInfo.Name;
        }

        void ISPFFile.UploadToSPFServer() => Session.Site.StoreUploadedFile(((ISPFFile)this).LocalFile);
        void ISPFFile.UploadToLocalFileService(IObject pobjVault) => Session.Site.StoreVaultFile(pobjVault.UID, mobjOwner.UID, ((ISPFFile)this).LocalFile);

        string ISPFFile.Download(string pstrFolder)
        {
            Directory.CreateDirectory(pstrFolder);
            var target = Path.Combine(pstrFolder, Get("SPFLocalFileName").Length > 0 ? Get("SPFLocalFileName") : mobjOwner.Name);
            Session.Site.CopyVaultFile(mobjOwner.UID, target);
            return target;
        }

        IObjectDictionary ISPFFileComposition.GetAllFiles() => mobjOwner.GetEnd2Relationships().GetRels("SPFFileComposition").GetEnd1s();
        List<IObject> ISPFObjectWorkflowStep.CheckListItems => mobjOwner.GetEnd1Relationships().GetRels("SPFObjectWorkflowStepWorkflowStepChkLst").GetEnd2s().Cast<IObject>().ToList();

        void ISPFFile.PrepareForView() { Session.Site.VaultFilePath(mobjOwner.UID); }

        // ISPFRevisionScheme: majors A, B, ... Z, AA ...; minors 1, 2, ...
        RevSchemeValues ISPFRevisionScheme.GetNextMajorMinorValues(IObject pobjRevision, string pstrCurrentMajor, string pstrCurrentMinor, bool pblnMinorOnly)
        {
            string first = Get("SPFFirstMajorRevision").Length > 0 ? Get("SPFFirstMajorRevision") : "A";
            if (string.IsNullOrEmpty(pstrCurrentMajor)) return new RevSchemeValues(first, "1");
            if (pblnMinorOnly) return new RevSchemeValues(pstrCurrentMajor, (int.TryParse(pstrCurrentMinor, out int m) ? m + 1 : 1).ToString(CultureInfo.InvariantCulture));
            return new RevSchemeValues(NextLetters(pstrCurrentMajor), "1");
        }

        private static string NextLetters(string pstrValue)
        {
            if (int.TryParse(pstrValue, out int n)) return (n + 1).ToString(CultureInfo.InvariantCulture);
            var c = pstrValue.ToUpperInvariant().ToCharArray();
            for (int i = c.Length - 1; i >= 0; i--)
            {
                if (c[i] < 'Z') { c[i]++; return new string(c); }
                c[i] = 'A';
            }
            return "A" + new string(c);
        }

        // ISPFConfigurationItem: the configuration element the server expects for queries and creates
        XmlElement ISPFConfigurationItem.GetConfigurationNode(bool pblnForCreate)
        {
            var doc = new XmlDocument();
            var e = doc.CreateElement(pblnForCreate ? "CreateConfig" : "QueryConfigs");
            e.AppendChild(doc.ImportNode(mobjOwner.GetObjectNode(), true));
            doc.AppendChild(e);
            return e;
        }

        // Methods, forms and display items (query forms)
        string ISPFMethod.SPFArgument6 => Get("SPFArgument6");
        string ISPFMethod.SPFArgument9 => Get("SPFArgument9");
        bool ISPFPropertyDef.GetAllowUoMValueAsText() => GetBool("SPFAllowUoMValueAsText");
        bool ISPFSection.SPFBoolVisible => Get("SPFBoolVisible").Length == 0 || GetBool("SPFBoolVisible");
        bool ISPFSectionDisplayItem.SPFReadOnlyInd => GetBool("SPFReadOnlyInd");
        bool ISPFSectionDisplayItem.SPFMandatoryInd => GetBool("SPFMandatoryInd");
        string ISPFDisplayItem.SPFDisplayItemType => Get("SPFDisplayItemType");
        string ISPFDisplayItem.DynValue => Get("DynValue");
        bool ISPFDisplayItem.DynRelDirection => GetBool("DynRelDirection");
        string ISPFDisplayItem.DynRelatedItemPropertyDefUID => Get("DynRelatedItemPropertyDefUID");
        string ISPFDisplayItem.DynScopedByClassDefUID => Get("DynScopedByClassDefUID");
        SPFFormModes ISPFFormPurpose.SPFFormPurposeMode => Enum.TryParse(Get("SPFFormPurposeMode").Replace("e1", ""), true, out SPFFormModes m) ? m : SPFFormModes.Query;
        FormResponseObj ISPFFormPurpose.GetFormForObject(IObject pobjObject, ISPFMethod pobjMethod) => Form(pobjObject.GetClass());
        FormResponseObj ISPFFormPurpose.GetFormByClassDef(IObject pobjClassDef, ISPFMethod pobjMethod) => Form(pobjClassDef);
        FormResponseObj ISPFFormPurpose.GetFormByClassification(IObject pobjClassification, string pstrRelDefToClassDef, ISPFMethod pobjMethod)
            => Form(pobjClassification.GetEnd1Relationships().GetRels(pstrRelDefToClassDef).GetEnd2s().Cast<IObject>().FirstOrDefault());

        /// <summary>The form related to this purpose for a class definition (relation SPFFormClassDef from the form).</summary>
        private FormResponseObj Form(IObject pobjClassDef)
        {
            if (pobjClassDef == null) return null;
            var forms = pobjClassDef.GetEnd2Relationships().GetRels("SPFFormClassDef").GetEnd1s();
            var container = new StructuredObjectContainer(Session, forms.Cast<IObject>());
            var primary = pobjClassDef.Interfaces["IClassDef"]?.Properties["SPFPrimaryInterface"].ToString();
            return new FormResponseObj { Container = container, ClassDef = pobjClassDef, PrimaryInterface = string.IsNullOrEmpty(primary) ? null : Session.GetObjectByName(primary, "IInterfaceDef") };
        }
    }
}
