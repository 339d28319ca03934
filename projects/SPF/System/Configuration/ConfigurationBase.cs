/*
 * Abstract component that keeps a derived class's settings in an XML file, mapping each property
 * marked with ConfigurationAttribute to an XPath by reflection. Open loads the file, or first
 * writes a default one when it is missing, and then ReadFromXml sets string, int and bool
 * properties from the matching nodes and refills list properties item by item. Save builds a fresh
 * document under the class-level XPath, and WriteToXml writes every marked property back, turning
 * each list item into its own child element. State gates these calls: Open acts only when Closed,
 * Save and Close only when Open, and OnChange saves when AutoSave is on.
 */
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Windows.Forms;
using System;
using BELVATEC.Utilities;
using SPF.Utilities;

namespace System.Configuration
{
	[ConfigurationAttribute("configuration")]
	public abstract class ConfigurationBase : System.ComponentModel.Component
	{
		public enum ConfigurationStates
		{
			Closed,
			Closing,
			Open,
			Opening
		}

		private string mstrFilePath;
		private XmlDocument mobjXMLDocument;
		private bool mblnAutoSave;
		private bool mblnIsReadOnly;
		/// <summary>
		/// Only OnOpen changes this, moving it from Closed to Opening to Open; Close saves the file
		/// but leaves the state at Open.
		/// </summary>
		private ConfigurationStates mtypConfigurationState;
		private string mstrWorkingFolder;

		private System.ComponentModel.IContainer components;

		public ConfigurationBase(System.ComponentModel.IContainer Container)
			: this()
		{

			//Required for Windows.Forms Class Composition Designer support
			Container.Add(this);
		}

		public ConfigurationBase()
			: base()
		{
			// A relative path such as this one is resolved against the process's current directory
			// by File.Exists and XmlDocument.Load.
			mstrFilePath = "Settings.xml";
			mobjXMLDocument = null;
			mblnAutoSave = true;
			mblnIsReadOnly = false;
			mtypConfigurationState = ConfigurationStates.Closed;
			mstrWorkingFolder = "";

			//This call is required by the Component Designer.
			InitializeComponent();
		}

        //Component overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

		//NOTE: The following procedure is required by the Component Designer
		//It can be modified using the Component Designer.  
		//Do not modify it using the code editor.
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}

		#region " Properties "

		[System.ComponentModel.Category("Behavour")]
		[System.ComponentModel.DefaultValue(typeof(string), "Settings.xml")]
		public virtual string FilePath
		{
			get
			{
				return mstrFilePath;
			}
			set
			{
				mstrFilePath = value;
			}
		}

		[System.ComponentModel.Description("Saves settings immediately after they are changed")]
		[System.ComponentModel.Category("Behavour")]
		[System.ComponentModel.DefaultValue(typeof(bool), "True")]
		public bool AutoSave
		{
			get
			{
				return mblnAutoSave;
			}
			set
			{
				mblnAutoSave = value;
			}
		}

		[System.ComponentModel.Category("Behavour")]
		[System.ComponentModel.DefaultValue(typeof(bool), "False")]
		public bool IsReadOnly
		{
			get
			{
				return mblnIsReadOnly;
			}
			set
			{
				mblnIsReadOnly = value;
			}
		}

		[System.ComponentModel.Browsable(false)]
		protected internal XmlDocument XMLDocument
		{
			get
			{
				return mobjXMLDocument;
			}
		}

		[System.ComponentModel.Browsable(false)]
		protected internal ConfigurationStates State
		{
			get
			{
				return mtypConfigurationState;
			}
		}

		[System.ComponentModel.Category("Behavour")]
		[System.ComponentModel.DefaultValue(typeof(string), "")]
		public virtual string WorkingFolder
		{
			get
			{
				return mstrWorkingFolder;
			}
			set
			{
				mstrWorkingFolder = value;
			}
		}
		#endregion

		#region " Methods "

		#region " Public "

		public void Open()
		{
			OnOpen(EventArgs.Empty);
		}

		public void Close()
		{
			OnClose(EventArgs.Empty);
		}

		public void Save()
		{
			OnSave(EventArgs.Empty);
		}

		#endregion

		#region " Protected "

		protected virtual void OnOpen(EventArgs e)
		{
			if (State == ConfigurationStates.Closed)
			{
				#region " Check XML file has been created "
				// A missing file is replaced by a default document with a configuration root and
				// debug, images, Browsed and Exported children, which is saved at once and then
				// read like a loaded file.
				if (!File.Exists(FilePath))
				{
					try
					{
						mobjXMLDocument = new XmlDocument();
						XmlElement objRootElement;
						XmlElement objElement;

						objRootElement = mobjXMLDocument.CreateElement("configuration");
						mobjXMLDocument.AppendChild(objRootElement);

						objElement = mobjXMLDocument.CreateElement("debug");
						objElement.SetAttribute("level", "0");
						objElement.SetAttribute("dir", "..\\..\\");
						objRootElement.AppendChild(objElement);

						objElement = mobjXMLDocument.CreateElement("images");
						objElement.SetAttribute("dir", "..\\..\\Icons");
						objRootElement.AppendChild(objElement);

						objElement = mobjXMLDocument.CreateElement("Browsed");
						objElement.SetAttribute("dir", "");
						objRootElement.AppendChild(objElement);

						objElement = mobjXMLDocument.CreateElement("Exported");
						objElement.SetAttribute("dir", "");
						objRootElement.AppendChild(objElement);

						// The folder is created first because XmlDocument.Save cannot write into a
						// directory that does not exist.
						if (!Directory.Exists((new FileInfo(FilePath)).DirectoryName))
						{
							Directory.CreateDirectory((new FileInfo(FilePath)).DirectoryName);
						}
						mobjXMLDocument.Save(FilePath);
					}
					catch (Exception)
					{
						throw;
					}
				}
				else
				{
					// Read the XML from the XML file
					mobjXMLDocument = new XmlDocument();
					XMLDocument.Load(FilePath);
				}
				#endregion
				// Opening is set before the properties are read, so any OnChange call made while
				// setters run finds the state not Open and does not save half-loaded settings.
				mtypConfigurationState = ConfigurationStates.Opening;

				// Check that configuration element exists
				XmlNode objParentNode;
				// Reading always starts from the /configuration root, while OnSave builds its root
				// from the class attribute's XPath; the two agree when that XPath is
				// "configuration", as on this class.
				objParentNode = XMLDocument.SelectSingleNode("/configuration");

				// check config node exists.
				if (objParentNode == null)
				{
					objParentNode = XMLDocument.AppendChild(XMLDocument.CreateElement("configuration"));
				}

				// Read settings
				ReadFromXml(this, objParentNode);
				// Open is set only after all properties are read, so from here Save, Close and
				// AutoSave take effect.
				mtypConfigurationState = ConfigurationStates.Open;
			}
		}

		protected virtual void OnSave(EventArgs e)
		{
			if (State == ConfigurationStates.Open)
			{
				XmlNode objParentNode;
				FileInfo objFileInfo;

				// The loaded document is dropped and replaced, so the saved file holds only what
				// the marked properties write; other nodes in the file, such as the default debug
				// or images elements unless a property maps them, are not kept.
				mobjXMLDocument = new XmlDocument();

				// Create configuration element
				string strXPath = "";
				// The return value is ignored and an empty XPath falls back to "configuration";
				// since this base class carries that attribute and lookup inherits, derived
				// classes get it unless they declare their own.
				ConfigurationAttribute.HasConfigurationAttribute(this.GetType(), ref strXPath);

				// check config node exists.
				if (strXPath == "")
					strXPath = "configuration";

				objParentNode = SPF.Utilities.XmlUtilities.BuildXPathStructure(mobjXMLDocument, strXPath);

				// Write settings
				WriteToXml(this, objParentNode);

				objFileInfo = new FileInfo(FilePath);
				if (!objFileInfo.Directory.Exists)
					objFileInfo.Directory.Create();

				// XMLDocument returns the document just built above, not the one loaded in OnOpen.
				XMLDocument.Save(FilePath);

			}
		}

		/// <summary>
		/// Close only saves when the state is Open.
		/// </summary>
		protected virtual void OnClose(EventArgs e)
		{
			// only save if the state is open
			if (State == ConfigurationStates.Open)
				OnSave(EventArgs.Empty);
		}

		/// <summary>
		/// Derived classes can call this after changing a setting; it saves only when the state is
		/// Open and AutoSave is true.
		/// </summary>
		protected virtual void OnChange(EventArgs e)
		{
			if (State == ConfigurationStates.Open)
				if (AutoSave)
					Save();
		}
		#endregion

		#region " Private "

		/// <summary>
		/// Fills pobjConfigItem from pobjXMLNode, recursing into nested lists and list items. When
		/// the object is an IList whose item type has a class-level XPath, the list is cleared and
		/// gets one new instance per node matching that XPath, each filled by a recursive call;
		/// this needs a public parameterless constructor on the item type. Then every marked
		/// property is read from the node at its XPath, which is relative to pobjXMLNode.
		/// </summary>
		private void ReadFromXml(object pobjConfigItem, XmlNode pobjXMLNode)
		{
			if (pobjConfigItem is IList)
			{
				IList objList;
				Type objType;
				string strXPath = "";

				objList = (IList)pobjConfigItem;

				//determine the type of item to create
				objType = CollectionUtilities.GetItemType(objList);

				//determine the XPath of the list items
				if (ConfigurationAttribute.HasConfigurationAttribute(objType, ref strXPath))
				{
					// clear the list
					objList.Clear();

					// foreach XML inner config add new type and configure
					foreach (XmlNode objItemNode in pobjXMLNode.SelectNodes(strXPath))
					{
						object objItem;
						objItem = Activator.CreateInstance(objType);

						((IList)pobjConfigItem).Add(objItem);

						// Read inner config
						ReadFromXml(objItem, objItemNode);
					}
				}
			}


			// loop through all properties with ConfigurationAttribute
			foreach (PropertyInfo objProperty in pobjConfigItem.GetType().GetProperties())
			{
				string strXPath = "";

				if (ConfigurationAttribute.HasConfigurationAttribute(objProperty, ref strXPath))
				{
					XmlNode objXMLNode;

					// When the XPath matches no node, the property keeps its current value.
					objXMLNode = pobjXMLNode.SelectSingleNode(strXPath);

					if (objXMLNode != null)
					{
						string strValue;
						strValue = "";

						// An element supplies its InnerText, while an attribute or other node
						// supplies Value; for an XPath such as "@level" on an element with
						// level="0", the text is "0".
						if (objXMLNode is XmlElement)
							strValue = objXMLNode.InnerText;
						else
							strValue = objXMLNode.Value;

						// A list-valued property is filled in place through its getter rather than
						// replaced through a setter.
						object options = objProperty.GetGetMethod().Invoke(pobjConfigItem, new object[] { });
						if (options != null)
							if (options is IList)
								ReadFromXml(options, objXMLNode);

						// Only string, int and bool properties are assigned, and other types are
						// skipped. Int32.Parse and Boolean.Parse throw FormatException on text
						// they cannot read: "1" is not a valid bool, while "true" and "False" are.
						if (objProperty.GetGetMethod().ReturnType == typeof(System.String))
							objProperty.GetSetMethod().Invoke(pobjConfigItem, new object[] { strValue });

						else if (objProperty.GetGetMethod().ReturnType == typeof(System.Int32) | objProperty.GetGetMethod().ReturnType == typeof(System.Int32))
							objProperty.GetSetMethod().Invoke(pobjConfigItem, new object[] { Int32.Parse(strValue) });

						else if (objProperty.GetGetMethod().ReturnType == typeof(System.Boolean) | objProperty.GetGetMethod().ReturnType == typeof(System.Boolean))
							objProperty.GetSetMethod().Invoke(pobjConfigItem, new object[] { Boolean.Parse(strValue) });
					}
				}

			}

		}

		/// <summary>
		/// Writes pobjConfigItem under pobjXMLNode, the reverse of ReadFromXml. Each marked
		/// property gets the node at its XPath: a list value is written recursively into that node,
		/// an element gets the value's ToString as InnerText and an attribute gets it as Value. For
		/// a list object, its items are then written as child elements.
		/// </summary>
		private void WriteToXml(object pobjConfigItem, XmlNode pobjXMLNode)
		{
			foreach (PropertyInfo objProperty in pobjConfigItem.GetType().GetProperties())
			{
				string strXPath = "";

				if (ConfigurationAttribute.HasConfigurationAttribute(objProperty, ref strXPath))
				{
						XmlNode objXMLNode;
						objXMLNode = SPF.Utilities.XmlUtilities.BuildXPathStructure(pobjXMLNode, strXPath);

						object objValue = objProperty.GetGetMethod().Invoke(pobjConfigItem, new object[] { });

						// check if value is an array list
						if (objValue is IList)
							WriteToXml(objValue, objXMLNode);

						else if (objXMLNode is XmlElement)
							((XmlElement)objXMLNode).InnerText = objValue.ToString();

						else if (objXMLNode is XmlAttribute)
							((XmlAttribute)objXMLNode).Value = objValue.ToString();
				}
			}

			// need to write out list items as well!
			if (pobjConfigItem is IList)
			{
				// remove children
				while (pobjXMLNode.ChildNodes.Count > 0)
				{
					// All children are removed so the element list is rebuilt from scratch, and
					// the number and order of children match the list exactly.
					pobjXMLNode.RemoveChild(pobjXMLNode.FirstChild);
				}

				foreach (object objItem in (IList)pobjConfigItem)
				{
					string strXPath = "";
					// The item element is named from the item class's attribute; for example,
					// three items of a class marked with "entry" become three entry elements, and
					// an unmarked class falls back to "item".
					ConfigurationAttribute.HasConfigurationAttribute(objItem.GetType(), ref strXPath);

					// check config node exists.
					if (strXPath == "")
						strXPath = "item";	//default config node.

					XmlNode objItemNode = pobjXMLNode.AppendChild(pobjXMLNode.OwnerDocument.CreateElement(strXPath));

					// Each item's own marked properties are written inside its element by the
					// recursive call.
					WriteToXml(objItem, objItemNode);
				}
			}
		}

		#endregion

		#endregion
	}
}
