/*
 * Converts objects to and from an XML tree whose root element is named after the file type,
 * handing the per-object work to DPSerializerNode. Save builds the root node, adds GlobalObjects
 * and GlobalResources child nodes, writes Version and IsSerializableObject, then saves each object
 * under the root; SaveToFile or SaveToStream then writes that tree out. Load parses XML into a
 * root node, reads the file type, global nodes, version and flag back, rewrites version-1
 * namespace markup, and LoadObject then turns each object sub-node into an object. Object
 * references are matched by ID: a reference whose target is not registered yet waits in a list
 * until AddSerializedObject supplies an object with that ID. An instance keeps its root node and
 * namespace list between calls, so Save or Load must come before SaveToFile, SaveToStream,
 * LoadObject, AddNamespace or Mirror, and catch blocks hand exceptions to
 * ExceptionHandler.ThrowException and then return false or null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Xml;
using System.Xml.Linq;

namespace Net.DalbeTor.SOLLETIX.Datapage.HelperLib
{
    public class DPSerializer
    {
        /// <summary>
        /// Written into every saved file as Version and used as the starting _version, so a
        /// serializer that has only saved reports this value to Mirror.
        /// </summary>
        static public int g_CurrentVersion = 3;

        // changes in new version
        // 2 -> 3  : support mirror feature

        private int _version = g_CurrentVersion;

        /// <summary>
        /// Gives the root element its name on save (DPFileType.SavedReport gives a root named
        /// SavedReport) and is parsed back from that name on load.
        /// </summary>
        private DPFileType _fileType = DPFileType.SavedReport;
        /// <summary>
        /// Set by Save and Load; DealwithLagecyNamespaceFormat acts only while it is Load.
        /// </summary>
        private DPSerializeMode _mode = DPSerializeMode.Load;
        private DPSerializerNode _rootNode = null;
        private DPSerializerNode _globalObjectNode = null;
        private DPSerializerNode _globalResourceNode = null;
        /// <summary>
        /// Stored in each file as IsSerializableObject and read back by Load; nothing else here
        /// changes it.
        /// </summary>
        private bool _IsISerializableObject = false;
        /// <summary>
        /// Position decides the prefix: the namespace at index 0 is declared as xmlns:ns1, index 1
        /// as ns2, and ClearNamespace relies on that numbering.
        /// </summary>
        private List<XNamespace> _namespaces = new List<XNamespace>();
        private string _fileName = "";
        /// <summary>
        /// Objects registered by AddSerializedObject, searched by ObjectID to resolve references.
        /// </summary>
        private List<ISerializableObject> _serializedObjectList = new List<ISerializableObject>();
        /// <summary>
        /// References whose target object was not registered yet; retried each time an object is
        /// added.
        /// </summary>
        private List<ObjectReferenceProperty> _objectReferencePropertyList = new List<ObjectReferenceProperty>();

        /// <summary>
        /// Runs once per AppDomain before the class is first used, loading every assembly
        /// referenced by an already loaded assembly and not loaded yet. The array is taken once, so
        /// references of the newly loaded assemblies are not walked in turn.
        /// </summary>
        static DPSerializer()
        {
            // Names are compared by full name, so a referenced assembly whose version or public
            // key token differs from the loaded one is loaded as well.
            List<string> loadedAssemblyNames = AppDomain.CurrentDomain.GetAssemblies().Select(p => p.FullName).ToList();
            Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();
            foreach (Assembly ass in assemblies)
            {
                AssemblyName[] refAssemblyNames = ass.GetReferencedAssemblies();
                foreach (AssemblyName rass in refAssemblyNames)
                {
                    try
                    {
                        if (loadedAssemblyNames.IndexOf(rass.FullName) == -1)
                        {
                            AppDomain.CurrentDomain.Load(rass);
                            // Recording the name keeps a second assembly that references it from
                            // loading it again.
                            loadedAssemblyNames.Add(rass.FullName);
                        }
                    }
                    catch (System.Exception ex)
                    {
                        // The failure is handed to the handler inside the loop, so the remaining
                        // references are still tried if the handler returns.
                        ExceptionHandler.ThrowException(ex);
                    }
                }
            }
        }

        public DPSerializer()
        {
        }

        /// <summary>
        /// Null until Save or Load has set a root node; otherwise whatever the root node's ToString
        /// gives.
        /// </summary>
        public override string ToString()
        {
            if (RootNode == null)
            {
                return null;
            }
            return RootNode.ToString();
        }

        public int Version
        {
            get
            {
                return _version;
            }
        }

        public DPFileType FileType
        {
            get
            {
                return _fileType;
            }
            set
            {
                _fileType = value;
            }
        }

        public DPSerializeMode Mode
        {
            get
            {
                return _mode;
            }
            set
            {
                _mode = value;
            }
        }

        public DPSerializerNode RootNode
        {
            get
            {
                return _rootNode;
            }
        }

        public DPSerializerNode GlobalObjectNode
        {
            get
            {
                return _globalObjectNode;
            }
        }

        public DPSerializerNode GlobalResourceNode
        {
            get
            {
                return _globalResourceNode;
            }
        }

        public List<XNamespace> Namespaces
        {
            get
            {
                return _namespaces;
            }
        }

        public string FileName
        {
            get
            {
                return _fileName;
            }
        }

        /// <summary>
        /// FileName is set before saving, so it holds the path even when Save or SaveToFile then
        /// fails.
        /// </summary>
        public bool Save(string xmlFile, object[] objects)
        {
            _fileName = xmlFile;

            if (!Save(objects))
            {
                return false;
            }

            if (!SaveToFile(xmlFile))
            {
                return false;
            }

            return true;

        }

        public bool Save(object[] objects)
        {
            bool bSuccess = false;

            try
            {
                _mode = DPSerializeMode.Save;
                // The using block disposes the root node after all objects are saved, but the
                // field keeps the reference, and SaveToFile, SaveToStream and SaveSingleObject
                // read its CurrentElement afterwards.
                using (_rootNode = new DPSerializerNode(this, _fileType.ToString()))
                {
                    SaveObjects(objects);
                }


                bSuccess = true;
            }
            catch (System.Exception ex)
            {
                ExceptionHandler.ThrowException(ex);
                bSuccess = false;
            }

            return bSuccess;
        }

        /// <summary>
        /// Needs a prior Save or Load; with no root node the NullReferenceException is caught and
        /// false returned.
        /// </summary>
        public bool SaveToFile(string xmlFile)
        {
            bool bSuccess = false;
            try
            {
                XDocument xdoc = new XDocument();
                xdoc.Add(_rootNode.CurrentElement);
                xdoc.Save(xmlFile);

                bSuccess = true;
            }
            catch (System.Exception ex)
            {
                ExceptionHandler.ThrowException(ex);
                bSuccess = false;
            }

            return bSuccess;
        }

        /// <summary>
        /// The writer is disposed here, which flushes the XML to the stream and leaves the stream
        /// open.
        /// </summary>
        public bool SaveToStream(System.IO.MemoryStream stream)
        {
            bool bSuccess = false;
            try
            {
                XDocument xdoc = new XDocument();
                xdoc.Add(_rootNode.CurrentElement);

                // Output is indented; writing leaves the stream position at the end of the XML, so
                // a caller must rewind before reading it back through Load(Stream).
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Indent = true;
                using (XmlWriter writer = XmlWriter.Create(stream, settings))
                {
                    xdoc.Save(writer);
                }
                bSuccess = true;
            }
            catch (System.Exception ex)
            {
                ExceptionHandler.ThrowException(ex);
                bSuccess = false;
            }

            return bSuccess;
        }

        /// <summary>
        /// Writes nothing when no root node exists; Save creates one before calling this.
        /// </summary>
        void SaveObjects(object[] objects)
        {
            if (_rootNode == null)
            {
                return;
            }

            // The global nodes are created before Version and the objects, and stay open until
            // every object has been saved; during that time they are reachable through
            // GlobalObjectNode and GlobalResourceNode.
            using (_globalObjectNode = _rootNode.CreateSubSerializeNode("GlobalObjects"))
            {
                using (_globalResourceNode = _rootNode.CreateSubSerializeNode("GlobalResources"))
                {
                    _rootNode.SaveData_Int("Version", g_CurrentVersion);
                    _rootNode.SaveData_Boolean("IsSerializableObject", _IsISerializableObject);

                    foreach (object obj in objects)
                    {
                        try
                        {
                            // An object that fails to save is handed to the handler and skipped,
                            // so later objects are still written if the handler returns.
                            _rootNode.Save(obj);
                        }
                        catch (System.Exception ex)
                        {
                            ExceptionHandler.ThrowException(ex);
                            continue;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Version-1 files name an element's namespace through a Namespace attribute holding a key,
        /// and map keys to namespace names through the attributes of a Namespace child of the root.
        /// Each such element is moved into the real namespace and the attribute dropped: with
        /// &lt;Namespace a="urn:x"/&gt; and &lt;Item Namespace="a"/&gt;, Item becomes {urn:x}Item
        /// and the root gains xmlns:ns1="urn:x".
        /// </summary>
        void DealwithLagecyNamespaceFormat()
        {
            // Guards on its own as well, so the rewrite runs only while loading a file whose
            // version is 1 or less.
            if (Version > 1 || Mode != DPSerializeMode.Load)
            {
                return;
            }
            try
            {
                Dictionary<string, string> nsDict = new Dictionary<string, string>();
                XElement nsElement = RootNode.CurrentElement.Element("Namespace");
                if (nsElement != null)
                {
                    string nsValue;
                    string nsName;
                    foreach (XAttribute xattr in nsElement.Attributes())
                    {
                        nsValue = xattr.Value;
                        nsName = xattr.Name.LocalName;
                        // Keys are the attributes' local names, matched later against each
                        // element's Namespace attribute value as stored.
                        nsDict.Add(nsName, nsValue);
                    }

                    foreach (XNode item in RootNode.CurrentElement.DescendantNodes())
                    {
                        XElement xele = item as XElement;
                        if (xele != null)
                        {
                            XAttribute attr = xele.Attribute("Namespace");
                            if (attr != null)
                            {
                                // A key missing from the map throws KeyNotFoundException, which
                                // ends the rewrite for all remaining elements.
                                XNamespace ns = AddNamespace(nsDict[attr.Value]);
                                xele.Name = ns + xele.Name.LocalName;
                                attr.Remove();
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                ExceptionHandler.ThrowException(ex);
            }
        }

        public XNamespace GetNamespace(string ns)
        {
            // Exact, case-sensitive match on the namespace name; null when none was added.
            return Namespaces.Where(p => p.NamespaceName == ns).FirstOrDefault();
        }

        /// <summary>
        /// Adding the same name twice returns the existing XNamespace and declares no second
        /// prefix. The count is taken after the add, so the first namespace is declared on the root
        /// element as xmlns:ns1, the next as ns2. Without a root node the exception is caught and
        /// null returned.
        /// </summary>
        public XNamespace AddNamespace(string ns)
        {
            try
            {
                XNamespace xns = GetNamespace(ns);
                if (xns != null)
                {
                    return xns;
                }

                xns = ns;
                _namespaces.Add(xns);
                string name = string.Format("ns{0}", _namespaces.Count);

                _rootNode.CurrentElement.SetAttributeValue(XNamespace.Xmlns + name, xns);

                return xns;

            }
            catch (System.Exception ex)
            {
                ExceptionHandler.ThrowException(ex);
                return null;
            }
        }

        public void ClearNamespace()
        {
            try
            {
                // Prefix numbers are rebuilt from the list length, so declarations ns1 up to nsN,
                // N being the number of added namespaces, are removed; elements already named in
                // those namespaces keep them.
                for (int i = _namespaces.Count; i > 0; i--)
                {
                    string name = string.Format("ns{0}", i);
                    XAttribute attr = _rootNode.CurrentElement.Attribute(XNamespace.Xmlns + name);
                    if (attr != null)
                    {
                        attr.Remove();
                    }
                }

                _namespaces.Clear();
            }
            catch (System.Exception ex)
            {
                ExceptionHandler.ThrowException(ex);
            }
        }

        static XDocument LoadXDocument(string xmlFile)
        {
            XmlReaderSettings readerSettings = new XmlReaderSettings();
            // Prohibit makes a document carrying a DTD fail with an XmlException, and a null
            // resolver stops any external resource from being fetched.
            readerSettings.DtdProcessing = DtdProcessing.Prohibit;
            readerSettings.XmlResolver = null;
            using (XmlReader reader = XmlReader.Create(xmlFile, readerSettings))
            {
                // The reader is disposed after XDocument.Load has read the whole input into
                // memory.
                return XDocument.Load(reader);
            }
        }

        /// <summary>
        /// Parses the file, builds the root node, then fills objects; only this overload records
        /// FileName on load.
        /// </summary>
        public bool Load(string xmlFile, List<object> objects)
        {
            bool bSuccess = false;

            try
            {
                XDocument xdoc = LoadXDocument(xmlFile);
                if (xdoc.Root == null)
                {
                    bSuccess = false;
                }
                _fileName = xmlFile;
                bSuccess = Load(xdoc.Root, objects);
            }
            catch (System.Exception ex)
            {
                ExceptionHandler.ThrowException(ex);
                bSuccess = false;
            }

            return bSuccess;
        }

        /// <summary>
        /// Builds the root node without loading objects, leaving LoadObject or LoadSingleObject to
        /// the caller; FileName is not changed.
        /// </summary>
        public bool Load(string xmlFile)
        {
            bool bSuccess = false;

            try
            {
                XDocument xdoc = LoadXDocument(xmlFile);
                if (xdoc.Root == null)
                {
                    bSuccess = false;
                }
                bSuccess = Load(xdoc.Root);
            }
            catch (System.Exception ex)
            {
                ExceptionHandler.ThrowException(ex);
                bSuccess = false;
            }

            return bSuccess;
        }

        /// <summary>
        /// The reader uses default settings rather than those of LoadXDocument.
        /// </summary>
        public bool Load(System.IO.Stream stream)
        {
            bool bSuccess = false;

            try
            {
                XmlReader xmlReader = XmlReader.Create(stream);
                XDocument xdoc = XDocument.Load(xmlReader);
                if (xdoc.Root == null)
                {
                    bSuccess = false;
                }
                bSuccess = Load(xdoc.Root);
            }
            catch (System.Exception ex)
            {
                ExceptionHandler.ThrowException(ex);
                bSuccess = false;
            }

            return bSuccess;
        }

        /// <summary>
        /// A Load or LoadObject failure makes the result false, as does an exception that reaches
        /// this catch.
        /// </summary>
        public bool Load(XElement xmlElement, List<object> objects)
        {
            bool bSuccess = false;

            try
            {
                if (!Load(xmlElement))
                {
                    return false;
                }

                if (!LoadObject(objects))
                {
                    return false;
                }

                bSuccess = true;
            }
            catch (System.Exception ex)
            {
                ExceptionHandler.ThrowException(ex);
                bSuccess = false;
            }

            return bSuccess;
        }

        /// <summary>
        /// Walks the root's sub-nodes in document order, skipping those that are not object nodes
        /// and those whose Load gives null. Objects go straight into the caller's list, so any
        /// added before an exception remain there when false is returned. Needs a prior Load.
        /// </summary>
        public bool LoadObject(List<object> objects)
        {
            bool bSuccess = false;

            try
            {
                object obj;
                foreach (DPSerializerNode node in _rootNode.SubSerializerNodes)
                {
                    if (!node.IsObjectNode)
                    {
                        continue;
                    }

                    obj = node.Load();
                    if (obj == null)
                    {
                        continue;
                    }

                    objects.Add(obj);
                }

                bSuccess = true;
            }
            catch (System.Exception ex)
            {
                ExceptionHandler.ThrowException(ex);
                bSuccess = false;
            }

            return bSuccess;
        }

        /// <summary>
        /// Null when loading fails or no object node yields an object; otherwise the first object
        /// in document order, with the rest discarded.
        /// </summary>
        public object LoadSingleObject()
        {
            List<object> objects = new List<object>();
            if (!LoadObject(objects))
            {
                return null;
            }

            if (objects.Count <= 0)
            {
                return null;
            }

            return objects[0];
        }

        /// <summary>
        /// Replaces the root node and rereads all header data from the element; Mode is set first
        /// because the legacy rewrite checks it.
        /// </summary>
        public bool Load(XElement xmlElement)
        {
            bool bSuccess = false;
            try
            {
                _mode = DPSerializeMode.Load;
                if (xmlElement == null)
                {
                    bSuccess = false;
                }

                _rootNode = new DPSerializerNode(this, xmlElement);

                // Turns the root element's name back into the enum: a root named SavedReport gives
                // DPFileType.SavedReport. An unknown name throws, the load returns false, and the
                // root node has already been replaced.
                _fileType = (DPFileType)TypeDescriptor.GetConverter(typeof(DPFileType)).ConvertFromInvariantString(_rootNode.NodeName);
                // Find gives null when the element has no such child, leaving the global node
                // null.
                _globalObjectNode = _rootNode.SubSerializerNodes.Find(p => p.NodeName == "GlobalObjects");
                _globalResourceNode = _rootNode.SubSerializerNodes.Find(p => p.NodeName == "GlobalResources");
                // The current field value is passed as the second argument, which on a fresh
                // instance is g_CurrentVersion.
                _version = _rootNode.LoadData_Int("Version", _version);
                _IsISerializableObject = _rootNode.LoadData_Boolean("IsSerializableObject", _IsISerializableObject);

                if (Version <= 1)
                {
                    DealwithLagecyNamespaceFormat();
                }

                bSuccess = true;
            }
            catch (System.Exception ex)
            {
                ExceptionHandler.ThrowException(ex);
                bSuccess = false;
            }

            return bSuccess;
        }

        /// <summary>
        /// A null or already registered object is not added, but the pending references are retried
        /// either way. The loop runs backwards so RemoveAt does not shift entries still to be
        /// visited, and a reference naming an object registered later gets its value at that point.
        /// </summary>
        public void AddSerializedObject(ISerializableObject serializableObject)
        {
            if (serializableObject != null && !_serializedObjectList.Contains(serializableObject))
            {
                _serializedObjectList.Add(serializableObject);
            }

            for (int i = _objectReferencePropertyList.Count - 1; i >= 0; i--)
            {
                ObjectReferenceProperty orp = _objectReferencePropertyList[i];

                if (TrySetObjectReferenceProperty(orp))
                {
                    _objectReferencePropertyList.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Sets the property at once when the target is registered, otherwise queues it.
        /// ObjectReferenceProperty does not override Equals, so Contains compares instances: the
        /// same instance is queued once, but two instances with equal fields are both queued.
        /// </summary>
        public void AddObjectReferenceProperty(ObjectReferenceProperty orp)
        {
            if (!TrySetObjectReferenceProperty(orp))
            {
                if (!_objectReferencePropertyList.Contains(orp))
                {
                    _objectReferencePropertyList.Add(orp);
                }
            }
        }

        public bool TrySetObjectReferenceProperty(ObjectReferenceProperty orp)
        {
            try
            {
                // If several registered objects share an ID, the first one registered wins.
                object obj = _serializedObjectList.FirstOrDefault(p => p.ObjectID == orp.ReferenceObjectID);
                if (obj == null)
                {
                    return false;
                }
                Type type = orp.TargetObject.GetType();

                // Type.GetProperty(string) finds public properties only; a name matching several
                // properties throws AmbiguousMatchException, which the catch below handles.
                PropertyInfo info = type.GetProperty(orp.PropertyName);
                if (info == null)
                {
                    // A missing property is reported and false returned, so the reference stays
                    // queued and is reported again each time an object is registered.
                    ExceptionHandler.ThrowException(string.Format(DPApplication.GetAppResource("strPropertyNotInClassWarning"), orp.PropertyName, type.Name), true);
                    return false;
                }

                // A value of the wrong type makes SetValue throw; the catch returns false and the
                // reference stays pending.
                info.SetValue(orp.TargetObject, obj, null);

                return true;
            }
            catch (System.Exception ex)
            {
                ExceptionHandler.ThrowException(ex);
                return false;
            }
        }

        /// <summary>
        /// Needs a root node from Save or Load; Version is the loaded file's, or g_CurrentVersion
        /// after a save.
        /// </summary>
        public bool Mirror(LabelMirrorModes labelMirrorMode, CADMirrorModes cadMirrorMode)
        {
            bool bSuccess = false;
            try
            {
                // Files older than version 3 are reported and not mirrored.
                if (Version < 3)
                {
                    ExceptionHandler.ThrowException("Only the file with version (3 or bigger) can be mirrored.", true);
                    return false;
                }

                // The root node mirrors the whole tree in place; the serializer adds no handling
                // of its own.
                RootNode.Mirror(labelMirrorMode, cadMirrorMode);

                bSuccess = true;
            }
            catch (System.Exception ex)
            {
                ExceptionHandler.ThrowException(ex);
                bSuccess = false;
            }

            return bSuccess;
        }

        /// <summary>
        /// Uses a fresh serializer with the default file type, so the returned element is named
        /// SavedReport; no file is written.
        /// </summary>
        static public XElement SaveSingleObject(object obj)
        {
            DPSerializer serializer = new DPSerializer();
            serializer.Save(new object[] { obj });
            return serializer.RootNode.CurrentElement;
        }

        static public object LoadSingleObject(XElement xmlElement)
        {
            List<object> objects = new List<object>();
            DPSerializer serializer = new DPSerializer();
            if (!serializer.Load(xmlElement, objects))
            {
                return null;
            }

            if (objects.Count <= 0)
            {
                return null;
            }

            return objects[0];
        }

        static public object LoadSingleObject(string xmlFile)
        {
            List<object> objects = new List<object>();
            DPSerializer serializer = new DPSerializer();
            if (!serializer.Load(xmlFile, objects))
            {
                return null;
            }

            if (objects.Count <= 0)
            {
                return null;
            }

            return objects[0];
        }

        /// <summary>
        /// Unlike the other overloads, parsing errors here are not caught and reach the caller.
        /// </summary>
        static public object LoadSingleObject(System.IO.Stream stream)
        {
            XmlReader xmlReader = XmlReader.Create(stream);
            XDocument xdoc = XDocument.Load(xmlReader);
            if (xdoc.Root == null)
            {
                return null;
            }

            return LoadSingleObject(xdoc.Root);
        }

        /// <summary>
        /// Copies by saving to an XElement and loading it back with a new serializer, so the copy
        /// holds only what serialization writes; null if nothing loads back.
        /// </summary>
        static public object CloneObject(object obj)
        {
            XElement xele = SaveSingleObject(obj);
            return LoadSingleObject(xele);
        }
    }
}
