/*
 * Maps objects to and from an XML tree in which each node wraps one XElement, the shared
 * serializer and, when set, the object being written or read. On save, Save and
 * CreateSubSerializeNode build child nodes, and a child's element joins its parent's element only
 * when the child is disposed in Save mode, so each child must be disposed after its own content is
 * written, as the using blocks do. On load, the XElement constructor mirrors an existing element
 * tree into nodes, Load builds an instance from the element's namespace and name, and Initialize
 * lets that instance read its attributes through the LoadData and LoadProperty helpers. Values
 * equal to their defaults are not written, and a missing attribute loads back as the same default.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using System.Reflection;
using System.Linq;

namespace Net.DalbeTor.SOLLETIX.Datapage.HelperLib
{
    public class DPSerializerNode : IDisposable
    {
        #region Static Members

        #region Methods

        /// <summary>
        /// Property names that reflection-based Save skips and that the named SaveProperty,
        /// LoadProperty and reference-property methods return early on.
        /// </summary>
        static string[] excludePropertyNames = new string[]
        {
            "Child",
            "Content",
            "TabIndex",
            "Resources",
            "Source",
            "DataContext",
            "BindingGroup",
            "Language",
            "OverridesDefaultStyle",
            "InputScope",
            "Uid"
        };

        #endregion
        #endregion

        #region Member Variables

        /// <summary>
        /// Shared by the whole tree; its Mode decides whether Dispose attaches this element to the
        /// parent's element.
        /// </summary>
        private DPSerializer _serializer;
        private XElement _currentElement;
        /// <summary>
        /// Set only by CreateSubSerializeNode and by the XElement constructor; null for a root
        /// node, which Dispose and GetParentWidthAndHeight rely on.
        /// </summary>
        private DPSerializerNode _parentNode;
        /// <summary>
        /// The object written from or loaded into this node; null until
        /// CreateSubSerializeNode(object), SaveObjectReference or Initialize sets it, and most
        /// property helpers return early while it is null.
        /// </summary>
        private object _object;
        /// <summary>
        /// Children are listed here as soon as they are created, before their elements join the XML
        /// at Dispose, so the lookups in SaveGlobalObject and SaveGlobalResource see them at once.
        /// </summary>
        private List<DPSerializerNode> _subSerializerNodes = new List<DPSerializerNode>();

        #endregion

        #region Constructor

        public DPSerializerNode(DPSerializer serializer, string nodeName)
        {
            this._serializer = serializer;
            _currentElement = new XElement(nodeName);
        }

        /// <summary>
        /// A null or empty namespace gives an unqualified element; otherwise the namespace is
        /// fetched from the serializer's registry, or added to it if absent, so all nodes share one
        /// XNamespace for each name.
        /// </summary>
        public DPSerializerNode(DPSerializer serializer, string ns, string nodeName)
        {
            this._serializer = serializer;
            if (string.IsNullOrEmpty(ns))
            {
                _currentElement = new XElement(nodeName);
            }
            else
            {
                XNamespace xNamespace = serializer.GetNamespace(ns);
                if (xNamespace == null)
                {
                    xNamespace = serializer.AddNamespace(ns);
                }

                _currentElement = new XElement(xNamespace + nodeName);
            }
        }

        /// <summary>
        /// Builds the node tree for loading by recursing over every child element and linking each
        /// child back to this node; the element is used as it is, not copied.
        /// </summary>
        public DPSerializerNode(DPSerializer serializer, XElement element)
        {
            this._serializer = serializer;
            _currentElement = element;
            foreach (XElement xElement in element.Elements())
            {
                DPSerializerNode subSerializeNode = new DPSerializerNode(this._serializer, xElement);
                subSerializeNode._parentNode = this;
                this._subSerializerNodes.Add(subSerializeNode);
            }
        }
        #endregion

        #region Destructor

        /// <summary>
        /// Attaches this element to the parent's element only in Save mode and only when a parent
        /// exists, so a root node's element stays detached and nothing changes in Load mode.
        /// </summary>
        public void Dispose()
        {
            if (_serializer.Mode == DPSerializeMode.Save && _parentNode != null)
            {
                _parentNode._currentElement.Add(_currentElement);
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Returns the XML text of this node's element, or null when there is no element.
        /// </summary>
        public override string ToString()
        {
            if (CurrentElement == null)
            {
                return null;
            }
            return CurrentElement.ToString();
        }

        /// <summary>
        /// The child's XML is not attached yet; it joins this element when the child is disposed.
        /// </summary>
        public DPSerializerNode CreateSubSerializeNode(string nodeName)
        {
            DPSerializerNode subSerializeNode = new DPSerializerNode(Serializer, nodeName);
            this._subSerializerNodes.Add(subSerializeNode);
            subSerializeNode._parentNode = this;
            return subSerializeNode;
        }

        public DPSerializerNode CreateSubSerializeNode(string ns, string nodeName)
        {
            DPSerializerNode subSerializeNode = new DPSerializerNode(Serializer, ns, nodeName);
            this._subSerializerNodes.Add(subSerializeNode);
            subSerializeNode._parentNode = this;
            return subSerializeNode;
        }

        /// <summary>
        /// Names the child element after the object's type in the type's namespace, so CreateObject
        /// can later rebuild the class name from it; for example an object of type Foo in namespace
        /// A.B gives element Foo in namespace A.B, which resolves back to A.B.Foo.
        /// </summary>
        public DPSerializerNode CreateSubSerializeNode(object obj)
        {
            Type type = obj.GetType();
            string nodeName = type.Name;

            DPSerializerNode subSerializeNode = CreateSubSerializeNode(type.Namespace, nodeName);
            subSerializeNode._object = obj;

            return subSerializeNode;
        }

        /// <summary>
        /// A null object is reported through ExceptionHandler and gives false; otherwise a child
        /// element is written for the object and true is returned.
        /// </summary>
        public bool Save(Object obj)
        {
            if (obj == null)
            {
                string msg = DPApplication.GetAppResource("strObjNullErr");
                ExceptionHandler.ThrowException(msg, true);

                return false;
            }

            // The using block disposes the child after writing, which attaches its element to this
            // node's element.
            using (DPSerializerNode subSerializerNode = CreateSubSerializeNode(obj))
            {
                if (obj is ISerializableObject)
                {
                    if (obj is IMirrorableObject)
                    {
                        // MirrorType is omitted when it is None, and ObjectID when it is empty,
                        // because SaveData_String skips values equal to the default.
                        subSerializerNode.SaveData_String("MirrorType", ((obj as IMirrorableObject).MirrorType).ToString(), MirrorTypes.None.ToString());
                    }
                    subSerializerNode.SaveData_String("ObjectID", (obj as ISerializableObject).ObjectID, "");

                    (obj as ISerializableObject).Save(subSerializerNode);
                }
                else
                {
                    // Objects that do not serialize themselves get every public property that can
                    // be both read and written stored as an attribute, except the excluded names.
                    Type objType = obj.GetType();
                    PropertyInfo[] propertyInfos = objType.GetProperties();
                    foreach (PropertyInfo propertyInfo in propertyInfos)
                    {
                        if (excludePropertyNames.Contains(propertyInfo.Name))
                        {
                            continue;
                        }

                        subSerializerNode.SaveProperty(propertyInfo);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Creates an instance from the element's name, then populates it; gives null for
        /// non-object nodes or when no loaded assembly can create the class.
        /// </summary>
        public Object Load()
        {
            object obj = CreateObject();
            if (obj != null)
            {
                Initialize(obj);
            }
            return obj;
        }

        public object CreateObject()
        {
            if (_currentElement == null)
            {
                return null;
            }

            if (!IsObjectNode)
            {
                return null;
            }

            object obj = null;

            // Tries each assembly loaded in the current domain in turn and keeps the first one
            // that yields an instance of the class name.
            string className = GetClassFullName();
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                obj = assembly.CreateInstance(className);
                if (obj != null)
                {
                    break;
                }
            }

            if (obj == null)
            {
                ExceptionHandler.ThrowException(string.Format("Fail to load object {0}", className), true);
                return null;
            }

            return obj;
        }

        /// <summary>
        /// Joins the element's namespace name and local name into a class name, e.g. element Foo in
        /// namespace A.B gives "A.B.Foo"; a few names are remapped before joining.
        /// </summary>
        public string GetClassFullName()
        {
            if (_currentElement == null)
            {
                return null;
            }
            string localName = _currentElement.Name.LocalName;
            string nsName = _currentElement.Name.NamespaceName;

            // One chart namespace maps to another, two rectangle control names are renamed, and
            // TextReportOptions always resolves into the report-controls namespace whatever
            // namespace it was saved in.
            if (nsName == "Net.DalbeTor.SOLLETIX.Datapage.ChartsCalculation")
            {
                nsName = "Net.DalbeTor.SOLLETIX.Datapage.ChartsHandler";
            }
            if (localName == "RectangleShapeControl")
            {
                localName = "RectangleControl";
            }
            if (localName == "ReportRectangleShapeControl")
            {
                localName = "ReportRectangleControl";
            }

            if (localName == "TextReportOptions" && nsName  != "Net.DalbeTor.SOLLETIX.Datapage.ReportControls")
            {
                nsName = "Net.DalbeTor.SOLLETIX.Datapage.ReportControls";
            }
            

            return nsName + "." + localName;
        }

        /// <summary>
        /// Writes a code for the object as an attribute and stores the object's own data once,
        /// under the serializer's global-objects node, keyed by that code; a null object writes
        /// nothing.
        /// </summary>
        public void SaveGlobalObject(String xName, Object globalObject)
        {
            if (globalObject == null)
            {
                return;
            }

            // The code is the type name followed by the hash code, e.g. type Foo with hash code 42
            // gives "Foo42".
            String globalObjectCode = globalObject.GetType().Name + globalObject.GetHashCode().ToString();
            SaveData_String(xName, globalObjectCode, "");

            // If that code already has a child under the global node, the object's data is not
            // saved again, so repeated references write only the attribute.
            if (Serializer.GlobalObjectNode.SubSerializerNodes.Find(p => p.NodeName == globalObjectCode) == null)
            {
                Serializer.GlobalObjectNode.SaveObjectReference(globalObjectCode, globalObject);
            }
        }

        /// <summary>
        /// Reads the code saved by SaveGlobalObject and populates the caller's existing object from
        /// the matching global child node, which it does not create; an unmatched code leaves the
        /// object unchanged.
        /// </summary>
        public void LoadGlobalObject(String xName, Object globalObject)
        {
            String globalObjectCode = LoadData_String(xName, "");

            Serializer.GlobalObjectNode.LoadObjectReference(globalObjectCode, globalObject);
        }

        /// <summary>
        /// Writes the resource id as an attribute and saves the resource value once under the
        /// global-resources node, in a child named by that id.
        /// </summary>
        public void SaveGlobalResource(string xName, string resourceId, Object globalObject)
        {
            SaveData_String(xName, resourceId, "");
            if (Serializer.GlobalResourceNode.SubSerializerNodes.Find(p => p.NodeName == resourceId) == null)
            {
                Serializer.GlobalResourceNode.SaveResourceReference(xName, resourceId, globalObject);
            }
        }

        /// <summary>
        /// Requires Initialize to have set this node's object; the matching global resource child's
        /// xName attribute is assigned as a string to the object's property named xName, and null
        /// is assigned when no child matches the stored id.
        /// </summary>
        public void LoadGlobalResource(string xName, string resourceId)
        {
            string resid = LoadData_String(xName, "");

            object rec = null;
            DPSerializerNode subSerializerNode = Serializer.GlobalResourceNode.SubSerializerNodes.Find(p => resid == p.NodeName);
            if (subSerializerNode != null)
            {
                rec = subSerializerNode.LoadData(xName, "");
            }

            Type objType = _object.GetType();
            PropertyInfo objProper = objType.GetProperty(xName);
            objProper.SetValue(_object, rec, null);
        }

        /// <summary>
        /// Does nothing when there is no element or no object; an object that does not serialize
        /// itself is only stored as this node's object.
        /// </summary>
        public void Initialize(Object obj)
        {
            if (_currentElement == null)
            {
                return;
            }

            if (obj == null)
            {
                return;
            }

            _object = obj;
            ISerializableObject serializableObject = obj as ISerializableObject;
            if (serializableObject != null)
            {
                Type objType = obj.GetType();


                // ObjectID is set before the object's own Load runs, so it is available during
                // Load and when the object is registered with the serializer.
                serializableObject.ObjectID = LoadData_String("ObjectID", "");

                serializableObject.Load(this);
                Serializer.AddSerializedObject(serializableObject);
            }
        }

        /// <summary>
        /// Walks the tree depth first, mirroring children before this node; returns true only when
        /// this node carries a MirrorType other than None and its class implements the mirror
        /// interface, and exceptions are reported and give false.
        /// </summary>
        public bool Mirror(LabelMirrorModes labelMirrorMode, CADMirrorModes cadMirrorMode)
        {
            try
            {
                foreach (DPSerializerNode subNode in _subSerializerNodes)
                {
                    subNode.Mirror(labelMirrorMode, cadMirrorMode);
                }

                // A missing or unparseable MirrorType falls back to None, so the node is not
                // mirrored.
                String mirrorTypeString = LoadData_String("MirrorType", MirrorTypes.None.ToString());
                MirrorTypes mirrorType = (MirrorTypes)(DPApplication.ParseEnum(typeof(MirrorTypes), mirrorTypeString, MirrorTypes.None, true));

                if (mirrorType == MirrorTypes.None)
                {
                    return false;
                }

                // A fresh instance of the saved class is created only to run its Mirror logic
                // against this node's XML; it is not populated from the node first.
                IMirrorableObject mirrorableObject = CreateObject() as IMirrorableObject;
                if (mirrorableObject == null)
                {
                    return false;
                }

                mirrorableObject.Mirror(this, labelMirrorMode, cadMirrorMode);
                return true;
            }
            catch (Exception ex)
            {
                ExceptionHandler.ThrowException(ex);
                return false;
            }
        }

        /// <summary>
        /// Climbs the ancestors until one has both Width and Height attributes; the ref values are
        /// overwritten at each level, so on false they hold the last ancestor's values, possibly
        /// NaN.
        /// </summary>
        public bool GetParentWidthAndHeight(ref double width, ref double height)
        {
            if (ParentNode == null)
            {
                return false;
            }

            width = ParentNode.LoadData_Double("Width", double.NaN);
            height = ParentNode.LoadData_Double("Height", double.NaN);

            if ((!Double.IsNaN(width)) && (!Double.IsNaN(height)))
            {
                return true;
            }

            // For example, if the parent has Width 100 but no Height, height is NaN, so the search
            // moves on to the grandparent.
            return ParentNode.GetParentWidthAndHeight(ref width, ref height);
        }
        #endregion

        #region Properties

        public XElement CurrentElement
        {
            get
            {
                return _currentElement;
            }
        }

        public DPSerializer Serializer
        {
            get
            {
                return _serializer;
            }
        }

        public Object Object
        {
            get
            {
                return _object;
            }
        }

        public DPSerializerNode ParentNode
        {
            get
            {
                return _parentNode;
            }
        }

        public List<DPSerializerNode> SubSerializerNodes
        {
            get
            {
                return _subSerializerNodes;
            }
        }

        public String NodeName
        {
            get
            {
                if (CurrentElement != null)
                {
                    return CurrentElement.Name.LocalName;
                }
                return null;
            }
        }
        #endregion

        #region Internal Methods

        /// <summary>
        /// The defaults match the WPF attached-property defaults (NaN offsets, z-index 0, row and
        /// column 0, spans 1), so only positions that were actually set are written.
        /// </summary>
        public void SaveUIElementPositon()
        {
            try
            {
                if (_object == null)
                {
                    return;
                }

                UIElement uiElement = _object as UIElement;
                if (uiElement != null)
                {
                    SaveData_Double("Canvas.Left", Canvas.GetLeft(uiElement), Double.NaN);
                    SaveData_Double("Canvas.Top", Canvas.GetTop(uiElement), Double.NaN);
                    SaveData_Double("Canvas.Right", Canvas.GetRight(uiElement), Double.NaN);
                    SaveData_Double("Canvas.Bottom", Canvas.GetBottom(uiElement), Double.NaN);
                    SaveData_Int("Canvas.ZIndex", Panel.GetZIndex(uiElement), 0);


                    SaveData_Int("Grid.Row", Grid.GetRow(uiElement), 0);
                    SaveData_Int("Grid.Column", Grid.GetColumn(uiElement), 0);
                    SaveData_Int("Grid.RowSpan", Grid.GetRowSpan(uiElement), 1);
                    SaveData_Int("Grid.ColumnSpan", Grid.GetColumnSpan(uiElement), 1);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.ThrowException(ex);
            }
        }
        /// <summary>
        /// Stores the column and row counts, each with default 1, then each length as
        /// Column{n}Width or Row{n}Height, numbered from 1.
        /// </summary>
        public void SaveGridRowCol()
        {
            Grid targetGrid = Object as Grid;
            if (targetGrid == null)
            {
                return;
            }

            SaveData_Int("ColumnCount", targetGrid.ColumnDefinitions.Count, 1);
            SaveData_Int("RowCount", targetGrid.RowDefinitions.Count, 1);

            for (int i = 0; i < targetGrid.ColumnDefinitions.Count; i++)
            {
                GridLength len = targetGrid.ColumnDefinitions[i].Width;
                SaveGridLen(String.Format("Column{0}Width", i + 1), len);
            }

            for (int i = 0; i < targetGrid.RowDefinitions.Count; i++)
            {
                GridLength len = targetGrid.RowDefinitions[i].Height;
                SaveGridLen(String.Format("Row{0}Height", i + 1), len);
            }
        }

        /// <summary>
        /// Stores all six components of the layout transform's matrix; the defaults are the
        /// identity matrix, so an untransformed element writes no attributes.
        /// </summary>
        public void SaveLayoutTransform()
        {
            try
            {
                if (_object == null)
                {
                    return;
                }

                FrameworkElement frameworkElement = _object as FrameworkElement;
                if (frameworkElement != null)
                {
                    SaveData_Double("TranslateTransform.M11", frameworkElement.LayoutTransform.Value.M11, 1);
                    SaveData_Double("TranslateTransform.M12", frameworkElement.LayoutTransform.Value.M12, 0);
                    SaveData_Double("TranslateTransform.M21", frameworkElement.LayoutTransform.Value.M21, 0);
                    SaveData_Double("TranslateTransform.M22", frameworkElement.LayoutTransform.Value.M22, 1);
                    SaveData_Double("TranslateTransform.OffsetX", frameworkElement.LayoutTransform.Value.OffsetX, 0);
                    SaveData_Double("TranslateTransform.OffsetY", frameworkElement.LayoutTransform.Value.OffsetY, 0);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.ThrowException(ex);
            }
        }

        /// <summary>
        /// Stores only the referenced object's ObjectID, not its data, and only when the property
        /// can be read and written and holds a serializable object; a missing property is reported
        /// as a warning.
        /// </summary>
        public void SaveReferenceProperty(String propertyName)
        {
            try
            {
                if (excludePropertyNames.Contains(propertyName))
                {
                    return;
                }

                if (_object == null)
                {
                    return;
                }
                Type objType = _object.GetType();
                PropertyInfo propertyInfo = objType.GetProperty(propertyName);
                if (propertyInfo == null)
                {
                    ExceptionHandler.ThrowException(String.Format(DPApplication.GetAppResource("strPropertyNotInClassWarning"), propertyName, objType.Name), true);
                    return;
                }

                if ((!propertyInfo.CanRead) || (!propertyInfo.CanWrite))
                {
                    return;
                }

                object obj = propertyInfo.GetValue(_object, null);

                if ((obj == null) || (!(obj is ISerializableObject)))
                {
                    return;
                }

                SaveData_String(propertyName, (obj as ISerializableObject).ObjectID, "");
            }
            catch (Exception ex)
            {
                ExceptionHandler.ThrowException(ex);
            }
        }

        /// <summary>
        /// Looks up the public property by name; an unknown name is reported through
        /// ExceptionHandler and nothing is written.
        /// </summary>
        public void SaveProperty(string propertyName)
        {
            try
            {
                if (excludePropertyNames.Contains(propertyName))
                {
                    return;
                }

                if (_object == null)
                {
                    return;
                }

                Type objType = _object.GetType();
                PropertyInfo propertyInfo = objType.GetProperty(propertyName);

                if (propertyInfo == null)
                {
                    ExceptionHandler.ThrowException(String.Format(DPApplication.GetAppResource("strPropertyNotInClassWarning"), propertyName, objType.Name), true);
                    return;
                }

                SaveProperty(propertyInfo);
            }
            catch (Exception ex)
            {
                ExceptionHandler.ThrowException(ex);
            }
        }

        /// <summary>
        /// Unlike the other name-based helpers, this overload has no try block of its own, though
        /// the PropertyInfo overload it calls catches its own errors.
        /// </summary>
        public void SaveProperty(string propertyName, Object defaultValue)
        {
            if (excludePropertyNames.Contains(propertyName))
            {
                return;
            }

            if (_object == null)
            {
                return;
            }

            Type objType = _object.GetType();
            PropertyInfo propertyInfo = objType.GetProperty(propertyName);
            if (propertyInfo == null)
            {
                ExceptionHandler.ThrowException(String.Format(DPApplication.GetAppResource("strPropertyNotInClassWarning"), propertyName, objType.Name), true);
                return;
            }

            SaveProperty(propertyInfo, defaultValue);
        }

        /// <summary>
        /// Properties that cannot be both read and written are skipped; the default passed on comes
        /// from the first DefaultValueAttribute on the property, or null when there is none.
        /// </summary>
        void SaveProperty(PropertyInfo ppInfo)
        {
            try
            {
                if (ppInfo == null)
                {
                    return;
                }

                if ((!ppInfo.CanRead) || (!ppInfo.CanWrite))
                {
                    return;
                }

                Object value = ppInfo.GetValue(_object, null);

                Object defaultValue = null;
                object[] defaultValueAttributes = ppInfo.GetCustomAttributes(typeof(DefaultValueAttribute), false);
                defaultValue = defaultValueAttributes.Length > 0 ? defaultValueAttributes[0] : null;
                SaveData(ppInfo.Name, value, defaultValue);
            }
            catch (Exception ex)
            {
                ExceptionHandler.ThrowException(ex);
            }
        }

        /// <summary>
        /// The attribute text comes from the GridLength value itself; LoadGridLen reads back a
        /// plain number as a pixel length and any other text through GridLengthConverter.
        /// </summary>
        public void SaveGridLen(String gridinfo, GridLength gridValue)
        {
            _currentElement.SetAttributeValue(gridinfo, gridValue);
        }


        void SaveProperty(PropertyInfo ppInfo, Object defaultValue)
        {
            try
            {
                if (ppInfo == null)
                {
                    return;
                }

                if ((!ppInfo.CanRead) || (!ppInfo.CanWrite))
                {
                    return;
                }

                Object value = ppInfo.GetValue(_object, null);

                SaveData(ppInfo.Name, value, defaultValue);
            }
            catch (Exception ex)
            {
                ExceptionHandler.ThrowException(ex);
            }
        }

        /// <summary>
        /// Writes the attribute only when the value differs from the default under Object.Equals;
        /// XAttribute treats a null value as removal, so saving null against a non-null default
        /// removes any existing attribute.
        /// </summary>
        public void SaveData(string xName, Object xValue, Object defaultValue)
        {
            if (!Object.Equals(xValue, defaultValue))
            {
                _currentElement.SetAttributeValue(xName, xValue);
            }
        }

        public void SaveData_Int(string xName, int xValue, int defaultValue = 0)
        {
            if (xValue != defaultValue)
            {
                _currentElement.SetAttributeValue(xName, xValue);
            }
        }

        /// <summary>
        /// Object.Equals is used so that NaN against a NaN default counts as equal and is skipped,
        /// which a == comparison would not do.
        /// </summary>
        public void SaveData_Double(string xName, Double xValue, Double defaultValue = 0)
        {
            if (!Object.Equals(xValue, defaultValue))
            {
                _currentElement.SetAttributeValue(xName, xValue);
            }
        }

        public void SaveData_String(string xName, String xValue, String defaultValue)
        {
            if (!Object.Equals(xValue, defaultValue))
            {
                _currentElement.SetAttributeValue(xName, xValue);
            }
        }

        public void SaveData_Boolean(string xName, Boolean xValue, Boolean defaultValue = false)
        {
            if (!Object.Equals(xValue, defaultValue))
            {
                _currentElement.SetAttributeValue(xName, xValue);
            }
        }

        /// <summary>
        /// Writes a child element named xName holding the referenced object's own data when it
        /// serializes itself; other objects give an element with no attributes.
        /// </summary>
        public void SaveObjectReference(String xName, Object refObject)
        {
            using (DPSerializerNode subSerializerNode = CreateSubSerializeNode(xName))
            {
                subSerializerNode._object = refObject;

                if (refObject is ISerializableObject)
                {
                    (refObject as ISerializableObject).Save(subSerializerNode);
                }
            }
        }

        /// <summary>
        /// Stores the resource as the xName attribute of a child element named by the resource id;
        /// a null resource writes no attribute.
        /// </summary>
        public void SaveResourceReference(string xName, String resourceid, object refObject)
        {
            using (DPSerializerNode subSerializerNode = CreateSubSerializeNode(resourceid))
            {
                subSerializerNode.SaveData(xName, refObject, null);
            }
        }
        #endregion

        #region Load Methods

        /// <summary>
        /// Every attached value is set, and a missing attribute resets it to its WPF default rather
        /// than leaving the element's current value.
        /// </summary>
        public void LoadUIElementPositon()
        {
            try
            {
                if (_object == null)
                {
                    return;
                }

                UIElement uiElement = _object as UIElement;
                if (uiElement != null)
                {
                    Canvas.SetLeft(uiElement, LoadData_Double("Canvas.Left", Double.NaN));
                    Canvas.SetTop(uiElement, LoadData_Double("Canvas.Top", Double.NaN));
                    Canvas.SetRight(uiElement, LoadData_Double("Canvas.Right", Double.NaN));
                    Canvas.SetBottom(uiElement, LoadData_Double("Canvas.Bottom", Double.NaN));
                    Panel.SetZIndex(uiElement, LoadData_Int("Canvas.ZIndex", 0));


                    Grid.SetRow(uiElement, LoadData_Int("Grid.Row", 0));
                    Grid.SetColumn(uiElement, LoadData_Int("Grid.Column", 0));
                    Grid.SetRowSpan(uiElement, LoadData_Int("Grid.RowSpan", 1));
                    Grid.SetColumnSpan(uiElement, LoadData_Int("Grid.ColumnSpan", 1));
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.ThrowException(ex);
            }
        }
        /// <summary>
        /// Only adds definitions from the grid's current count up to the stored count and never
        /// removes any; for example, a grid with one column and ColumnCount 3 gains columns 2 and 3
        /// from Column2Width and Column3Width, Column1Width is not applied, and a missing width
        /// becomes Auto.
        /// </summary>
        public void LoadGridRowCol()
        {
            Grid targetGrid = Object as Grid;
            if (targetGrid == null)
            {
                return;
            }

            int expColumnCount = LoadData_Int("ColumnCount", 1);
            int expRowCount = LoadData_Int("RowCount", 1);

            for (int i = targetGrid.ColumnDefinitions.Count; i < expColumnCount; i++)
            {
                targetGrid.ColumnDefinitions.Add(new ColumnDefinition());
                targetGrid.ColumnDefinitions[i].Width = LoadGridLen(String.Format("Column{0}Width", i + 1), GridLength.Auto);
            }

            for (int i = targetGrid.RowDefinitions.Count; i < expRowCount; i++)
            {
                targetGrid.RowDefinitions.Add(new RowDefinition());
                targetGrid.RowDefinitions[i].Height = LoadGridLen(String.Format("Row{0}Height", i + 1), GridLength.Auto);
            }
        }

        /// <summary>
        /// Always replaces the layout transform with a MatrixTransform, an identity matrix when no
        /// component attributes are present.
        /// </summary>
        public void LoadLayoutTransform()
        {
            try
            {
                if (_object == null)
                {
                    return;
                }

                FrameworkElement frameworkElement = _object as FrameworkElement;
                if (frameworkElement != null)
                {
                    System.Windows.Media.Matrix matrix = System.Windows.Media.Matrix.Identity;
                    matrix.M11 = LoadData_Double("TranslateTransform.M11", 1);
                    matrix.M12 = LoadData_Double("TranslateTransform.M12", 0);
                    matrix.M21 = LoadData_Double("TranslateTransform.M21", 0);
                    matrix.M22 = LoadData_Double("TranslateTransform.M22", 1);
                    matrix.OffsetX = LoadData_Double("TranslateTransform.OffsetX", 0);
                    matrix.OffsetY = LoadData_Double("TranslateTransform.OffsetY", 0);
                    frameworkElement.LayoutTransform = new System.Windows.Media.MatrixTransform(matrix);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.ThrowException(ex);
            }
        }

        /// <summary>
        /// Does not resolve the reference here; it registers the target object, property name and
        /// stored ID with the serializer, and an empty or missing ID registers nothing.
        /// </summary>
        public void LoadReferenceProperty(String propertyName)
        {
            try
            {
                if (_object == null)
                {
                    return;
                }

                if (excludePropertyNames.Contains(propertyName))
                {
                    return;
                }

                String propertyValue = LoadData_String(propertyName, "");
                if (String.IsNullOrEmpty(propertyValue))
                {
                    return;
                }

                Serializer.AddObjectReferenceProperty(new ObjectReferenceProperty() { TargetObject = _object, PropertyName = propertyName, ReferenceObjectID = propertyValue });
            }
            catch (Exception ex)
            {
                ExceptionHandler.ThrowException(ex);
            }
        }

        /// <summary>
        /// Looks up the public property by name, reporting unknown names, and leaves the property
        /// unchanged when its attribute is missing.
        /// </summary>
        public void LoadProperty(string propertyName)
        {
            try
            {
                if (_object == null)
                {
                    return;
                }

                if (excludePropertyNames.Contains(propertyName))
                {
                    return;
                }

                Type objType = _object.GetType();
                PropertyInfo propertyInfo = objType.GetProperty(propertyName);
                if (propertyInfo == null)
                {
                    ExceptionHandler.ThrowException(String.Format(DPApplication.GetAppResource("strPropertyNotInClassWarning"), propertyName, objType.Name), true);
                    return;
                }

                LoadProperty(propertyInfo);
            }
            catch (Exception ex)
            {
                ExceptionHandler.ThrowException(ex);
            }
        }



        public void LoadProperty(string propertyName, Object defaultValue)
        {
            try
            {
                if (_object == null)
                {
                    return;
                }

                if (excludePropertyNames.Contains(propertyName))
                {
                    return;
                }

                Type objType = _object.GetType();
                PropertyInfo propertyInfo = objType.GetProperty(propertyName);
                if (propertyInfo == null)
                {
                    ExceptionHandler.ThrowException(String.Format(DPApplication.GetAppResource("strPropertyNotInClassWarning"), propertyName, objType.Name), true);
                    return;
                }

                LoadProperty(propertyInfo, defaultValue);
            }
            catch (Exception ex)
            {
                ExceptionHandler.ThrowException(ex);
            }
        }

        void LoadProperty(PropertyInfo ppInfo)
        {
            try
            {
                if (ppInfo == null)
                {
                    return;
                }

                if ((!ppInfo.CanRead) || (!ppInfo.CanWrite))
                {
                    return;
                }

                Object value = LoadData(ppInfo.Name, null);
                if (value != null)
                {
                    // The attribute text goes through the property type's TypeConverter with the
                    // invariant culture, e.g. "12.5" for a double property or "True" for a bool.
                    value = TypeDescriptor.GetConverter(ppInfo.PropertyType).ConvertFromInvariantString(value.ToString());
                    ppInfo.SetValue(_object, value, null);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.ThrowException(ex);
            }
        }

        /// <summary>
        /// A missing attribute falls back to defaultValue, which is assigned as it is when its type
        /// equals the property type and otherwise converted from its text form; a null result
        /// leaves the property unchanged.
        /// </summary>
        void LoadProperty(PropertyInfo ppInfo, Object defaultValue)
        {
            try
            {
                if (ppInfo == null)
                {
                    return;
                }

                if ((!ppInfo.CanRead) || (!ppInfo.CanWrite))
                {
                    return;
                }

                Object value = LoadData(ppInfo.Name, defaultValue);
                if (value != null)
                {
                    String valueString;
                    if (value.GetType() == typeof(string))
                    {
                        valueString = value as string;
                    }
                    else
                    {
                        valueString = value.ToString();
                    }

                    if (value.GetType() != ppInfo.PropertyType)
                    {
                        value = TypeDescriptor.GetConverter(ppInfo.PropertyType).ConvertFromInvariantString(valueString);
                    }
                    ppInfo.SetValue(_object, value, null);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.ThrowException(ex);
            }
        }

        /// <summary>
        /// Returns the raw attribute text, or the default when the attribute is absent; errors are
        /// reported and give the default.
        /// </summary>
        public Object LoadData(string xName, Object defaultValue)
        {
            try
            {
                XAttribute objAtt = _currentElement.Attribute(xName);
                if (objAtt != null)
                {
                    return objAtt.Value;
                }
                return defaultValue;
            }
            catch (Exception ex)
            {
                ExceptionHandler.ThrowException(ex);
                return defaultValue;
            }
        }

        /// <summary>
        /// An empty attribute counts as missing; when dataType is given the text is converted with
        /// that type's converter using the invariant culture.
        /// </summary>
        public Object LoadData(string xName, Object defaultValue, Type dataType)
        {
            try
            {
                XAttribute objAtt = _currentElement.Attribute(xName);
                if (objAtt != null && !String.IsNullOrEmpty(objAtt.Value))
                {
                    if (dataType != null)
                    {
                        return TypeDescriptor.GetConverter(dataType).ConvertFromInvariantString(objAtt.Value);
                    }
                    return objAtt.Value;
                }
                return defaultValue;
            }
            catch (Exception ex)
            {
                ExceptionHandler.ThrowException(ex);
                return defaultValue;
            }
        }

        /// <summary>
        /// Text that does not parse as an integer is reported through ExceptionHandler and the
        /// default is returned.
        /// </summary>
        public int LoadData_Int(string xName, int defaultValue)
        {
            try
            {
                XAttribute objAtt = _currentElement.Attribute(xName);
                if (objAtt != null)
                {
                    return Int32.Parse(objAtt.Value);
                }
                return defaultValue;
            }
            catch (Exception ex)
            {
                ExceptionHandler.ThrowException(ex);
                return defaultValue;
            }
        }

        public Double LoadData_Double(string xName, Double defaultValue = 0)
        {
            try
            {
                XAttribute objAtt = _currentElement.Attribute(xName);
                if (objAtt != null)
                {
                    return DPApplication.ConvertFromInvariantString(objAtt.Value);
                }
                return defaultValue;
            }
            catch (Exception ex)
            {
                ExceptionHandler.ThrowException(ex);
                return defaultValue;
            }
        }

        public String LoadData_String(string xName, String defaultValue)
        {
            try
            {
                XAttribute objAtt = _currentElement.Attribute(xName);
                if (objAtt != null)
                {
                    return objAtt.Value;
                }
                return defaultValue;
            }
            catch (Exception ex)
            {
                ExceptionHandler.ThrowException(ex);
                return defaultValue;
            }
        }

        /// <summary>
        /// Falls back to the attribute named xNickName when xName is absent, and to the default
        /// when neither exists.
        /// </summary>
        public String LoadData_String(string xName, string xNickName, String defaultValue)
        {
            try
            {
                XAttribute objAtt = _currentElement.Attribute(xName);
                if (objAtt != null)
                {
                    return objAtt.Value;
                }
                else
                {
                    return LoadData_String(xNickName, defaultValue);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.ThrowException(ex);
                return defaultValue;
            }
        }

        /// <summary>
        /// Boolean.Parse accepts "true" or "false" in any letter case, which covers the text
        /// written by SaveData_Boolean; other text is reported and gives the default.
        /// </summary>
        public Boolean LoadData_Boolean(string xName, Boolean defaultValue)
        {
            try
            {
                XAttribute objAtt = _currentElement.Attribute(xName);
                if (objAtt != null)
                {
                    return Boolean.Parse(objAtt.Value);
                }
                return defaultValue;
            }
            catch (Exception ex)
            {
                ExceptionHandler.ThrowException(ex);
                return defaultValue;
            }
        }

        public Boolean LoadData_Boolean(string xName, string xNickName, Boolean defaultValue)
        {
            try
            {
                XAttribute objAtt = _currentElement.Attribute(xName);
                if (objAtt != null)
                {
                    return Boolean.Parse(objAtt.Value);
                }
                else
                {
                    return LoadData_Boolean(xNickName, defaultValue);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.ThrowException(ex);
                return defaultValue;
            }
        }

        /// <summary>
        /// Text that is only a signed decimal number becomes a pixel length, e.g. "120.5" gives
        /// 120.5 pixels; other text such as "Auto" or "2*" goes through GridLengthConverter.
        /// </summary>
        public GridLength LoadGridLen(String gridinfo, GridLength defaultValue)
        {
            try
            {
                XAttribute objAtt = _currentElement.Attribute(gridinfo);
                if (objAtt != null)
                {
                    string floatText = objAtt.Value;
                    string pattern = "^([+|-]?\\d*\\.?\\d*)$";
                    System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(pattern);
                    if (regex.IsMatch(floatText))
                    {
                        double dValue = DPApplication.ConvertFromInvariantString(floatText);
                        return new GridLength(dValue);
                    }
                    else
                    {
                        GridLengthConverter gConverter = new GridLengthConverter();
                        return (GridLength)gConverter.ConvertFromString(objAtt.Value);
                    }
                }
                return defaultValue;
            }
            catch (Exception ex)
            {
                ExceptionHandler.ThrowException(ex);
                return defaultValue;
            }
        }

        /// <summary>
        /// Populates the caller's existing object from the child element named xName; when no child
        /// has that name the object is left unchanged.
        /// </summary>
        public void LoadObjectReference(String xName, Object refObject)
        {
            DPSerializerNode subSerializerNode = SubSerializerNodes.Find(p => xName == p.NodeName);
            if (subSerializerNode != null)
            {
                subSerializerNode.Initialize(refObject);
            }
        }

        public void LoadResourceReference(String resourceId, string xName)
        {
            DPSerializerNode subSerializerNode = SubSerializerNodes.Find(p => resourceId == p.NodeName);
            if (subSerializerNode != null)
            {
                subSerializerNode.LoadData(xName, "");
            }
        }

        #endregion

        #region Private Members
        /// <summary>
        /// Nodes for these reserved element names hold bookkeeping data, not an object, so
        /// CreateObject returns null for them.
        /// </summary>
        public bool IsObjectNode
        {
            get
            {
                return (NodeName != "GlobalObjects")
                    && (NodeName != "GlobalResources")
                    && (NodeName != "Namespace")
                    && (NodeName != "Assembly")
                    ;
            }
        }
        #endregion

    }
}
