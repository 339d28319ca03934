// Stand-in for the PLM server client SDK (SPF.Client.Schema.*): objects made of interfaces that carry
// properties, relations (class "Rel", interface IRel), object dictionaries and containers, and the XML
// that carries them to and from the server. Only the members the SPF component calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using SPF.Client.Administration;
using SPF.Client.Schema.Collection;
using SPF.Client.Schema.Interface;
using SPF.Client.Schema.Model;

namespace SPF.Client.Schema.Model
{
    /// <summary>An interface of an object: a named set of properties.</summary>
    public interface IInterface
    {
        IObject IObject { get; }
        string UID { get; }
        PropertyDictionary Properties { get; }
    }

    /// <summary>One property value of an interface, kept as its server string.</summary>
    public class Property
    {
        private readonly InterfaceBase mobjInterface;
        internal Property(InterfaceBase pobjInterface, string pstrName) { mobjInterface = pobjInterface; Name = pstrName; }

        public string Name { get; }
        public string UID => Name;
        public bool HasValue => mobjInterface.Values.ContainsKey(Name);
        public object Value => HasValue ? mobjInterface.Values[Name] : null;
        public string DisplayValue => ToDisplayString();

        public void SetValue(object pobjValue) { mobjInterface.Values[Name] = ServerString(pobjValue); }

        public bool ToBoolean() { bool b; return bool.TryParse(ToString(), out b) && b; }
        public int ToInteger() { int i; int.TryParse(ToString(), NumberStyles.Integer, CultureInfo.InvariantCulture, out i); return i; }
        public string ToDisplayString() { return ToString(); }
        public override string ToString() { string v; return mobjInterface.Values.TryGetValue(Name, out v) ? v ?? "" : ""; }

        internal static string ServerString(object pobjValue)
        {
            if (pobjValue == null) return null;
            var toServer = pobjValue.GetType().GetMethod("ToServerString", Type.EmptyTypes);
            if (toServer != null && toServer.ReturnType == typeof(string)) return (string)toServer.Invoke(pobjValue, null);
            if (pobjValue is DateTime dt) return dt.ToString("yyyy/MM/dd-HH:mm:ss:fff", CultureInfo.InvariantCulture);
            if (pobjValue is bool b) return b ? "True" : "False";
            return Convert.ToString(pobjValue, CultureInfo.InvariantCulture);
        }
    }

    /// <summary>The properties of one interface, looked up by name. A property not set yet reads as empty.</summary>
    public class PropertyDictionary : IEnumerable
    {
        private readonly InterfaceBase mobjInterface;
        internal PropertyDictionary(InterfaceBase pobjInterface) { mobjInterface = pobjInterface; }

        public Property this[string pstrName] => new Property(mobjInterface, pstrName);
        public Property Add(string pstrName) { if (!mobjInterface.Values.ContainsKey(pstrName)) mobjInterface.Values[pstrName] = ""; return this[pstrName]; }
        public bool Contains(string pstrName) => mobjInterface.Values.ContainsKey(pstrName);
        public int Count => mobjInterface.Values.Count;
        public IEnumerator GetEnumerator() => mobjInterface.Values.Keys.ToList().Select(k => this[k]).GetEnumerator();
    }

    /// <summary>Base of every interface of an object (the object itself is its IObject interface).</summary>
    public abstract class InterfaceBase : IInterface
    {
        internal abstract SPFObject Owner { get; }
        internal abstract string InterfaceName { get; }
        internal Dictionary<string, string> Values => Owner.Data.Interface(InterfaceName, true);

        public IObject IObject => Owner;
        public virtual string UID => InterfaceName;
        public PropertyDictionary Properties => new PropertyDictionary(this);

        internal string Get(string pstrProperty) { string v; return Owner.Data.Interface(InterfaceName, false)?.TryGetValue(pstrProperty, out v) == true ? v ?? "" : ""; }
        internal void Set(string pstrProperty, object pobjValue) { Values[pstrProperty] = Property.ServerString(pobjValue); }
        internal bool GetBool(string pstrProperty) { bool b; return bool.TryParse(Get(pstrProperty), out b) && b; }
        internal int GetInt(string pstrProperty) { int i; int.TryParse(Get(pstrProperty), NumberStyles.Integer, CultureInfo.InvariantCulture, out i); return i; }
    }

    /// <summary>One node of a container's object tree: the object and the objects related to it from its end 1.</summary>
    public class StructuredObject
    {
        internal StructuredObject(IObject pobjObject, StructuredObjectContainer pobjContainer, StructuredObjectCollection pobjParentCollection)
        {
            IObject = pobjObject; Container = pobjContainer; ParentCollection = pobjParentCollection;
            Children = new StructuredObjectCollection(this);
        }

        public IObject IObject { get; }
        public StructuredObjectContainer Container { get; }
        public StructuredObjectCollection Children { get; }
        public StructuredObjectCollection ParentCollection { get; }
        public SPFSession SPFSession => IObject.SPFSession;
    }

    public class StructuredObjectCollection : IEnumerable
    {
        private readonly List<StructuredObject> mcolItems = new List<StructuredObject>();
        internal StructuredObjectCollection(StructuredObject pobjParent) { Parent = pobjParent; }

        public StructuredObject Parent { get; }
        public int Count => mcolItems.Count;
        public StructuredObject this[int index] => mcolItems[index];
        internal void Add(StructuredObject pobjItem) => mcolItems.Add(pobjItem);
        public IEnumerator GetEnumerator() => mcolItems.GetEnumerator();
    }
}

namespace SPF.Client.Schema.Interface
{
    /// <summary>An object of the server: its IObject interface plus the other interfaces it realizes.</summary>
    public interface IObject : IInterface
    {
        string Name { get; set; }
        string Description { get; set; }
        string ClassDefinitionUID { get; }
        string OBID { get; }
        string DomainUID { get; set; }
        string Config { get; }
        string InternalName { get; }
        string CreationUser { get; }
        SPFDateValue CreationDate { get; }
        SPFDateValue LastUpdatedDate { get; }
        void Delete();
        string GUIDisplayAs { get; }
        bool IsDummyObject { get; }
        SPFSession SPFSession { get; }
        InterfaceDictionary Interfaces { get; }
        IRelDictionary GetEnd1Relationships();
        IRelDictionary GetEnd2Relationships();
        IObject GetClass();
        XmlNode GetObjectNode();
        XmlNode GetObjectsNode();
        XmlNode GetNode();
    }

    /// <summary>A date as the server keeps it.</summary>
    public class SPFDateValue
    {
        public SPFDateValue(DateTime pobjServerDate) { ServerDate = pobjServerDate; }
        public DateTime ServerDate { get; }
        public string ToDateTimeDisplayString() => ServerDate.ToLocalTime().ToString(CultureInfo.CurrentCulture);
        internal static SPFDateValue Parse(string pstrValue)
        {
            DateTime d;
            return DateTime.TryParseExact(pstrValue, "yyyy/MM/dd-HH:mm:ss:fff", CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out d) ? new SPFDateValue(d) : null;
        }
    }

    public interface IRel : IInterface
    {
        string UID1 { get; set; }
        string UID2 { get; set; }
        string DefUID { get; set; }
        string OrderValue { get; set; }
        IObject GetEnd1();
        IObject GetEnd2();
    }

    public interface IClassDef : IInterface
    {
        IObjectDictionary Create();
        IObject Instantiate(bool pblnAddDefaultInterfaces);
    }

    public interface IRelDef : IInterface { }
    public interface IEdgeDef : IInterface { }

    public interface ISPFDocumentMaster : IInterface
    {
        IObjectDictionary GetDocumentRevisions();
    }

    public interface ISPFDocumentRevision : IInterface
    {
        string SPFMajorRevision { get; set; }
        string SPFMinorRevision { get; set; }
        string SPFRevState { get; set; }
        bool SPFRevUnderChangeInSameConfig { get; set; }
        ISPFDocumentMaster GetDocumentMaster();
        ISPFDocumentVersion GetDocumentVersion();
    }

    public interface ISPFDocumentVersion : IInterface
    {
        int SPFDocVersion { get; set; }
        bool SPFIsDocVersionSuperseded { get; set; }
        object SPFVersionSupersededDate { get; set; }
        ISPFDocumentRevision GetDocumentRevision();
    }

    public interface ISPFFile : IInterface
    {
        string SPFLocalDirectory { get; set; }
        string SPFLocalFileName { get; set; }
        string SPFLocalHostName { get; set; }
        string URL { get; }
        FileInfo LocalFile { get; }
        void SetFileInfo(FileInfo pobjFileInfo);
        void UploadToSPFServer();
        void UploadToLocalFileService(IObject pobjVault);
        string Download(string pstrFolder);
        void PrepareForView();
    }

    public interface ISPFFileType : IInterface { }
    public interface ISPFFileComposition : IInterface
    {
        IObjectDictionary GetAllFiles();
    }

    public interface ISPFRevisionScheme : IInterface
    {
        RevSchemeValues GetNextMajorMinorValues(IObject pobjRevision, string pstrCurrentMajor, string pstrCurrentMinor, bool pblnMinorOnly);
    }

    /// <summary>The next major and minor revision values a revision scheme gives.</summary>
    public class RevSchemeValues
    {
        public RevSchemeValues(string pstrNextMajor, string pstrNextMinor) { NextMajor = pstrNextMajor; NextMinor = pstrNextMinor; }
        public string NextMajor { get; }
        public string NextMinor { get; }
    }

    public interface ISPFConfigurationItem : IInterface
    {
        XmlElement GetConfigurationNode(bool pblnForCreate);
    }

    public interface ISPFWorkflowStep : IInterface { }
    public interface ISPFObjectWorkflowStep : IInterface
    {
        List<IObject> CheckListItems { get; }
    }
    public interface ISPFLoginUser : IInterface { }

    public interface ISPFMethod : IInterface
    {
        string SPFArgument6 { get; }
        string SPFArgument9 { get; }
    }

    public interface ISPFMenuItem : IInterface { }
    public interface ISPFGUIAccessControl : IInterface { }

    public interface ISPFPropertyDef : IInterface
    {
        bool GetAllowUoMValueAsText();
    }

    public interface ISPFForm : IInterface { }

    public interface ISPFSection : IInterface
    {
        bool SPFBoolVisible { get; }
    }

    public interface ISPFSectionDisplayItem : IInterface
    {
        bool SPFReadOnlyInd { get; }
        bool SPFMandatoryInd { get; }
    }

    public interface ISPFDisplayItem : IInterface
    {
        string SPFDisplayItemType { get; }
        string DynValue { get; }
        bool DynRelDirection { get; }
        string DynRelatedItemPropertyDefUID { get; }
        string DynScopedByClassDefUID { get; }
    }

    public enum SPFFormModes { Create, Update, Query, Display }

    public interface ISPFFormPurpose : IInterface
    {
        SPFFormModes SPFFormPurposeMode { get; }
        FormResponseObj GetFormForObject(IObject pobjObject, ISPFMethod pobjMethod);
        FormResponseObj GetFormByClassDef(IObject pobjClassDef, ISPFMethod pobjMethod);
        FormResponseObj GetFormByClassification(IObject pobjClassification, string pstrRelDefToClassDef, ISPFMethod pobjMethod);
    }

    /// <summary>The form the server picks for a purpose: its structure, class definition and primary interface.</summary>
    public class FormResponseObj
    {
        public StructuredObjectContainer Container { get; set; }
        public IObject ClassDef { get; set; }
        public IObject PrimaryInterface { get; set; }
    }

    /// <summary>The interfaces of one object, looked up by name; the two-argument indexer adds a missing one.</summary>
    public class InterfaceDictionary : IEnumerable
    {
        private readonly SPFObject mobjOwner;
        internal InterfaceDictionary(SPFObject pobjOwner) { mobjOwner = pobjOwner; }

        public IInterface this[string pstrName] => this[pstrName, false];

        public IInterface this[string pstrName, bool pblnAddIfMissing]
        {
            get
            {
                if (pstrName == "IObject") return mobjOwner;
                if (!Contains(pstrName))
                {
                    if (!pblnAddIfMissing) return null;
                    mobjOwner.Data.Interface(pstrName, true);
                }
                return new SPFInterface(mobjOwner, pstrName);
            }
        }

        public IInterface Add(string pstrName) => this[pstrName, true];
        public bool Contains(string pstrName) => pstrName == "IObject" || mobjOwner.Data.Interface(pstrName, false) != null;
        public int Count => mobjOwner.Data.Interfaces.Count;
        public IEnumerator GetEnumerator() => mobjOwner.Data.Interfaces.Keys.ToList().Select(k => this[k]).GetEnumerator();
    }
}

namespace SPF.Client.Schema.Collection
{
    public enum ExpandRelationSource { Default, Database, UsePersistentLocalCache, UseServerAndPersistentCache, Relations, Type, Next, Prev, End1, End2Only, EndPoint1, ToEnd1, e2RelatedObject, RENVATECCoreToIMMSPulseSensor }

    /// <summary>Walks a dictionary: MoveNext, then Value (or Current).</summary>
    public interface IObjectEnumerator : IEnumerator
    {
        IObject Value { get; }
    }

    /// <summary>An ordered set of objects, unique by UID.</summary>
    public interface IObjectDictionary : IEnumerable
    {
        SPFSession SPFSession { get; }
        int Count { get; }
        IObject this[int index] { get; }
        IObject this[string pstrUID] { get; }
        void Add(IObject pobjObject);
        void AddRange(IObjectDictionary pobjObjects);
        bool Contains(IObject pobjObject);
        bool Contains(string pstrUID);
        void Remove(IObject pobjObject);
        new IObjectEnumerator GetEnumerator();
        void Sort();
        void Sort(string pstrInterface, string pstrProperty);
        IObjectDictionary ExpandRelation(string pstrRelDef);
        IObjectDictionary ExpandRelation(string pstrRelDef, string pstrClassDef, IObjectDictionary pobjResults);
        StructuredObjectCollection GetStructure();
        XmlNode GetNode();
        XmlNode GetNode(NodeOutputTypes peOutput);
        XmlNode GetObjectsNode();
        XmlNode GetObjectsNode(string pstrElementName);
        void Commit();
    }

    public interface IObjectRelationship : IObjectDictionary
    {
        IObjectDictionary GetEnd1s();
        IObjectDictionary GetEnd2s();
    }

    /// <summary>The relations at one end of an object.</summary>
    public interface IRelDictionary : IObjectRelationship
    {
        IRel GetRel(string pstrRelDef);
        IRel GetRel(string pstrRelDef, ExpandRelationSource peSource);
        IRelDictionary GetRels(string pstrRelDef);
        IRelDictionary GetRels(string pstrRelDef, ExpandRelationSource peSource);
    }

    public interface ISPFContainer : IObjectDictionary { }

    public static class ObjectDictionaryExtensions
    {
        /// <summary>The item at a position, as callers written against the accessor name ask for it.</summary>
        public static IObject get_Item(this IObjectDictionary pobjDictionary, int index) => pobjDictionary[index];
    }

    public class ObjectDictionary : IObjectDictionary, ICollection
    {
        private SPFSession mobjSession;
        internal readonly List<IObject> Items = new List<IObject>();

        public ObjectDictionary(ref SPFSession pobjSession) { mobjSession = pobjSession; }
        internal ObjectDictionary(SPFSession pobjSession, IEnumerable<IObject> pcolObjects) { mobjSession = pobjSession; if (pcolObjects != null) foreach (var o in pcolObjects) Add(o); }

        public SPFSession SPFSession => mobjSession;
        public int Count => Items.Count;
        public IObject this[int index] => Items[index];
        public IObject this[string pstrUID] => Items.FirstOrDefault(o => o.UID == pstrUID);

        public void Add(IObject pobjObject)
        {
            if (pobjObject == null) throw new ArgumentNullException(nameof(pobjObject));
            int i = Items.FindIndex(o => o.UID == pobjObject.UID);
            if (i >= 0) Items[i] = pobjObject; else Items.Add(pobjObject);
        }

        public void AddRange(IObjectDictionary pobjObjects) { foreach (IObject o in pobjObjects) Add(o); }
        public bool Contains(IObject pobjObject) => pobjObject != null && Contains(pobjObject.UID);
        public bool Contains(string pstrUID) => Items.Any(o => o.UID == pstrUID);
        public void Remove(IObject pobjObject) { Items.RemoveAll(o => o.UID == pobjObject.UID); }
        void ICollection.CopyTo(Array array, int index) => ((ICollection)Items).CopyTo(array, index);
        object ICollection.SyncRoot => Items;
        bool ICollection.IsSynchronized => false;
        public IObjectEnumerator GetEnumerator() => new ObjectEnumerator(Items.ToList());
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        public void Sort() => Sort("IObject", "Name");

        public void Sort(string pstrInterface, string pstrProperty)
        {
            var sorted = Items.OrderBy(o => o.Interfaces[pstrInterface]?.Properties[pstrProperty].ToString() ?? "", StringComparer.CurrentCultureIgnoreCase).ToList();
            Items.Clear(); Items.AddRange(sorted);
        }

        public IObjectDictionary ExpandRelation(string pstrRelDef) => ExpandRelation(pstrRelDef, "", null);

        /// <summary>"+Def" follows the relation from end 1 to end 2, "-Def" from end 2 to end 1.</summary>
        public IObjectDictionary ExpandRelation(string pstrRelDef, string pstrClassDef, IObjectDictionary pobjResults)
        {
            var result = pobjResults ?? new ObjectDictionary(mobjSession, null);
            bool forward = !pstrRelDef.StartsWith("-");
            string def = pstrRelDef.TrimStart('+', '-');
            foreach (IObject o in Items)
            {
                var rels = forward ? o.GetEnd1Relationships().GetRels(def) : o.GetEnd2Relationships().GetRels(def);
                foreach (IObject r in forward ? rels.GetEnd2s() : rels.GetEnd1s())
                    if (string.IsNullOrEmpty(pstrClassDef) || r.ClassDefinitionUID == pstrClassDef) result.Add(r);
            }
            return result;
        }

        /// <summary>The objects of this dictionary as a tree: a relation between two of them makes its end 2 a child of its end 1.</summary>
        public StructuredObjectCollection GetStructure()
        {
            var container = this as StructuredObjectContainer ?? new StructuredObjectContainer(mobjSession, Items);
            var rels = Items.Where(o => o.ClassDefinitionUID == "Rel").Select(o => (IRel)o.Interfaces["IRel"]).ToList();
            var objects = Items.Where(o => o.ClassDefinitionUID != "Rel" && o.ClassDefinitionUID != SPFObject.DeleteInstructionClass).ToList();
            var uids = new HashSet<string>(objects.Select(o => o.UID));
            var roots = new StructuredObjectCollection(null);
            foreach (var o in objects.Where(o => !rels.Any(r => r.UID2 == o.UID && uids.Contains(r.UID1))))
                roots.Add(Build(o, container, roots, rels, new HashSet<string>()));
            return roots;
        }

        private StructuredObject Build(IObject pobjObject, StructuredObjectContainer pobjContainer, StructuredObjectCollection pobjParent, List<IRel> pcolRels, HashSet<string> pcolPath)
        {
            var node = new StructuredObject(pobjObject, pobjContainer, pobjParent);
            pcolPath.Add(pobjObject.UID);
            foreach (var rel in pcolRels.Where(r => r.UID1 == pobjObject.UID))
            {
                var child = Items.FirstOrDefault(o => o.UID == rel.UID2 && o.ClassDefinitionUID != "Rel");
                if (child != null && !pcolPath.Contains(child.UID))
                    node.Children.Add(Build(child, pobjContainer, node.Children, pcolRels, pcolPath));
            }
            pcolPath.Remove(pobjObject.UID);
            return node;
        }

        public XmlNode GetNode() => GetNode(NodeOutputTypes.Reply);
        public XmlNode GetNode(NodeOutputTypes peOutput) => GetObjectsNode("Container");
        public XmlNode GetObjectsNode() => GetObjectsNode("Objects");

        public XmlNode GetObjectsNode(string pstrElementName)
        {
            var doc = new XmlDocument();
            var root = doc.CreateElement(pstrElementName);
            doc.AppendChild(root);
            foreach (IObject o in Items) root.AppendChild(doc.ImportNode(((SPFObject)o).Data.ToXml(doc), true));
            return root;
        }

        /// <summary>Sends the objects of this dictionary to the server in one WizardProcessor request.</summary>
        public void Commit()
        {
            var request = mobjSession.CreateRequest("WizardProcessor");
            request.AddQueryElement(GetNode(NodeOutputTypes.Reply));
            request.Execute();
            if (request.HasFailures()) throw request.GetFailureException();
        }

        private class ObjectEnumerator : IObjectEnumerator
        {
            private readonly List<IObject> mcolItems;
            private int mintIndex = -1;
            public ObjectEnumerator(List<IObject> pcolItems) { mcolItems = pcolItems; }
            public IObject Value => mcolItems[mintIndex];
            public object Current => Value;
            public bool MoveNext() => ++mintIndex < mcolItems.Count;
            public void Reset() => mintIndex = -1;
        }
    }

    /// <summary>A dictionary in which new objects, relations and delete instructions are made for one commit.</summary>
    public class ContainerObjectDictionary : ObjectDictionary
    {
        public ContainerObjectDictionary(ref SPFSession pobjSession) : base(ref pobjSession) { }
        internal ContainerObjectDictionary(SPFSession pobjSession, IEnumerable<IObject> pcolObjects) : base(pobjSession, pcolObjects) { }

        public IObject CreateObject(string pstrClassDef, string pstrName) => CreateObject(pstrClassDef, pstrName, "");
        public IObject CreateObject(string pstrClassDef, string pstrName, string pstrDescription) => CreateObject(pstrClassDef, null, pstrName, pstrDescription);

        public IObject CreateObject(string pstrClassDef, string pstrUID, string pstrName, string pstrDescription)
        {
            var obj = Utilities.CreateObject(SPFSession, pstrClassDef, pstrUID, pstrName, pstrDescription);
            Add(obj);
            return obj;
        }

        public IRel CreateRel(string pstrRelDef, IObject pobjEnd1, IObject pobjEnd2) => CreateRel(pstrRelDef, pobjEnd1, pobjEnd2, null);

        public IRel CreateRel(string pstrRelDef, IObject pobjEnd1, IObject pobjEnd2, string pstrOrderValue)
        {
            var rel = Utilities.CreateRel(SPFSession, pstrRelDef, pobjEnd1, pobjEnd2, pstrOrderValue);
            Add(rel.IObject);
            return rel;
        }

        public IObject CreateDeleteInstruction(string pstrUID, string pstrAction, string pstrClassDef)
        {
            var obj = Utilities.CreateDeleteInstruction(SPFSession, pstrUID, pstrAction, pstrClassDef);
            Add(obj);
            return obj;
        }

        public IObject CreateDeleteInstruction(IRel pobjRel, string pstrAction) => CreateDeleteInstruction(pobjRel.IObject.UID, pstrAction, "Rel");

        public StructuredObjectContainer InstantiateContainer(XmlNode pobjNode) => SPFSession.InstantiateContainer(pobjNode);
    }

    /// <summary>A container read from the server, whose objects can be walked as a tree.</summary>
    public class StructuredObjectContainer : ContainerObjectDictionary, ISPFContainer
    {
        internal StructuredObjectContainer(SPFSession pobjSession, IEnumerable<IObject> pcolObjects) : base(pobjSession, pcolObjects) { }

        public StructuredObject this[int index, bool pblnStructured] => GetStructure()[index];
        public new StructuredObject this[int index] => GetStructure()[index];
        public IObject ItemByObid(string pstrOBID) => Items.FirstOrDefault(o => o.OBID == pstrOBID);
    }

    internal class RelDictionary : ObjectDictionary, IRelDictionary
    {
        internal RelDictionary(SPFSession pobjSession, IEnumerable<IObject> pcolRels) : base(pobjSession, pcolRels) { }

        private IEnumerable<IRel> Rels => Items.Select(o => (IRel)o.Interfaces["IRel"]);
        public IRel GetRel(string pstrRelDef) => Rels.FirstOrDefault(r => r.DefUID == pstrRelDef);
        public IRel GetRel(string pstrRelDef, ExpandRelationSource peSource) => GetRel(pstrRelDef);
        public IRelDictionary GetRels(string pstrRelDef) => new RelDictionary(SPFSession, Rels.Where(r => r.DefUID == pstrRelDef).Select(r => r.IObject));
        public IRelDictionary GetRels(string pstrRelDef, ExpandRelationSource peSource) => GetRels(pstrRelDef);
        public IObjectDictionary GetEnd1s() => new ObjectDictionary(SPFSession, Rels.Select(r => r.GetEnd1()).Where(o => o != null));
        public IObjectDictionary GetEnd2s() => new ObjectDictionary(SPFSession, Rels.Select(r => r.GetEnd2()).Where(o => o != null));
    }
}

namespace SPF.Client.Schema
{
    /// <summary>How a container is written out for a request.</summary>
    public enum NodeOutputTypes { Reply, GUID, NoReferenced, WizardDesign }

    /// <summary>A new file object, its file type, and the relation between them (not yet in any container).</summary>
    public class FileCreationResult
    {
        public FileCreationResult(IObject pobjFile, ISPFFileType pobjFileType, IRel pobjRelFileFileType)
        {
            File = pobjFile; FileType = pobjFileType; RelFileFileType = pobjRelFileFileType;
        }

        public IObject File { get; }
        public ISPFFileType FileType { get; }
        public IRel RelFileFileType { get; }
    }

    /// <summary>Makes new objects, relations and delete instructions on the client, outside any container.</summary>
    public static class Utilities
    {
        public static IObject CreateObject(SPFSession pobjSession, string pstrClassDef, string pstrName, string pstrDescription)
            => CreateObject(pobjSession, pstrClassDef, null, pstrName, pstrDescription);

        public static IObject CreateObject(SPFSession pobjSession, string pstrClassDef, string pstrUID, string pstrName, string pstrDescription)
        {
            var obj = pobjSession.ClientSchema.Item(pstrClassDef).Instantiate(true);
            if (!string.IsNullOrEmpty(pstrUID)) ((SPFObject)obj).Data.UID = pstrUID;
            obj.Name = pstrName ?? "";
            obj.Description = pstrDescription ?? "";
            return obj;
        }

        public static IObject CreateObjectLocally(SPFSession pobjSession, string pstrClassDef, string pstrUID, string pstrName, string pstrDescription, string pstrConfig)
            => CreateObject(pobjSession, pstrClassDef, pstrUID, pstrName, pstrDescription);

        public static IRel CreateRel(SPFSession pobjSession, string pstrRelDef, IObject pobjEnd1, IObject pobjEnd2)
            => CreateRel(pobjSession, pstrRelDef, pobjEnd1, pobjEnd2, null);

        public static IRel CreateRel(SPFSession pobjSession, string pstrRelDef, IObject pobjEnd1, IObject pobjEnd2, string pstrOrderValue)
        {
            if (pobjEnd1 == null || pobjEnd2 == null) throw new ArgumentNullException(pobjEnd1 == null ? "pobjEnd1" : "pobjEnd2", "A relation " + pstrRelDef + " needs both ends.");
            var data = new ObjectData("Rel");
            data.Interface("IRel", true);
            var obj = new SPFObject(pobjSession, data);
            var rel = (IRel)obj.Interfaces["IRel"];
            rel.DefUID = pstrRelDef; rel.UID1 = pobjEnd1.UID; rel.UID2 = pobjEnd2.UID;
            if (pstrOrderValue != null) rel.OrderValue = pstrOrderValue;
            obj.Name = pstrRelDef;
            return rel;
        }

        public static IObject CreateDeleteInstruction(SPFSession pobjSession, string pstrUID, string pstrAction, string pstrClassDef)
        {
            var data = new ObjectData(SPFObject.DeleteInstructionClass);
            var i = data.Interface("IInstruction", true);
            i["TargetUID"] = pstrUID; i["TargetClassDefUID"] = pstrClassDef; i["Action"] = pstrAction;
            return new SPFObject(pobjSession, data) { Name = pstrAction + " " + pstrUID };
        }
    }
}
