/*
 * Models differences between two sets of objects as a tree: each ObjectDifference holds interface
 * differences, and each interface holds PropertyDifference entries. ObjectDifferenceCollection
 * builds that tree from a compact differences XML file. It then stamps each object's UID and Name
 * into its Attributes. The collection can render itself back to XML in two ways: plain object
 * nodes through GetObjectNodes, or Insert, Delete and Update instruction elements through
 * GetInstructions. Both outputs share a root Container element whose attributes come from
 * ContainerProperties, and both reuse GetObjectNode to serialise a whole object.
 */
using System;
using System.Xml;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;

namespace SPF.Common.DifferenceClasses
{
	/// <summary>
	/// Difference record for one object: its DifferenceState, its class definition UID (kept in
	/// DefUID) and either an interface or a property child collection.
	/// </summary>
	public class ObjectDifference : DifferenceBase
	{
		#region Private Member Variables
			/// <summary>
			/// Created by the two-argument constructor and filled by the parser with one entry per
			/// "di" element.
			/// </summary>
			private InterfaceDifferenceCollection mobjInterfaces;
			/// <summary>
			/// Never set by the constructors; it is only populated through the Properties setter.
			/// </summary>
			private PropertyDifferenceCollection mobjProperties;
		#endregion
			
		#region Constructors
			public ObjectDifference()
			{

			}

			/// <summary>
			/// Copies the class definition UID into the "Icon" attribute as well as DefUID. It
			/// creates an empty interface collection but leaves Properties null, so Children
			/// returns the interfaces.
			/// </summary>
			public ObjectDifference(DifferenceState pobjState, string pstrClassDefinitionUID)
			{
				State = pobjState;
				DefUID = pstrClassDefinitionUID;

				Attributes.SetAttribute("Icon").Value = pstrClassDefinitionUID;

				mobjInterfaces = new InterfaceDifferenceCollection(this);
			}
		#endregion

		#region Public Properties
			public string ClassDefinitionUID 
			{
				get { return DefUID; }
			}

			public InterfaceDifferenceCollection Interfaces
			{
				get { return mobjInterfaces; }
				set { mobjInterfaces = value; }
			}

			public PropertyDifferenceCollection Properties
			{
				get { return mobjProperties; }
				set { mobjProperties = value; }
			}
		#endregion
			
		#region Overriden Properties
			/// <summary>
			/// Interfaces take precedence over Properties, so a non-null property collection is
			/// only exposed when Interfaces is null; with neither set the result is null.
			/// </summary>
			public override SPF.SmartComponentModel.ISmartComponentCollection Children
			{
				get 
				{
					SPF.SmartComponentModel.ISmartComponentCollection objReturn = null;

					if(mobjInterfaces != null)
						objReturn = mobjInterfaces;
					else if(mobjProperties != null)
						objReturn = mobjProperties;

					return objReturn;
				}
			}

			public override bool SupportsChildren
			{
				get	{ return true;	}
			}
		#endregion

		#region Public Methods
			/// <summary>
			/// Added maps to New and Removed maps to Deleted without looking at children. Any other
			/// state gives Updated if any interface reports a non-Identical state or any property
			/// is not Matched, and Identical otherwise. For example, a Matched object whose only
			/// property is Changed yields Updated. The result is also written to the "OverallState"
			/// attribute each time this runs.
			/// </summary>
			public DifferenceOverallState GetOverallState()
			{
				DifferenceOverallState objReturn = DifferenceOverallState.Identical;

				switch(State)
				{
					case DifferenceState.Added:
						objReturn = DifferenceOverallState.New;
						break;
					case DifferenceState.Removed:
						objReturn = DifferenceOverallState.Deleted;
						break;
					default:
						// Properties are only inspected when Interfaces is null, mirroring the
						// precedence used by Children.
						if(Interfaces != null)
						{
							foreach(KeyValuePair<string, InterfaceDifference> objInterface in Interfaces)
							{
								if(objInterface.Value.GetOverAllState() != DifferenceOverallState.Identical)
									objReturn = DifferenceOverallState.Updated;
							}
						}
						else if(Properties != null)
						{
							foreach(PropertyDifference objProperty in Properties)
							{
								if(objProperty.State != DifferenceState.Matched)
								{
									objReturn = DifferenceOverallState.Updated;
									break;
								}
							}
						}
						break;
				}

				Attributes.SetAttribute("OverallState").Value = objReturn;

				return objReturn;
			}
		#endregion

	}

	/// <summary>
	/// Non-generic list of ObjectDifference items that also acts as a smart component collection;
	/// it can be loaded from a differences file and serialised to object or instruction XML.
	/// </summary>
	public class ObjectDifferenceCollection : CollectionBase, SPF.SmartComponentModel.ISmartComponentCollection	
	{
		#region Private Member Variables
			/// <summary>
			/// Source of the attributes written onto the root Container element by GetObjectNodes
			/// and GetInstructions.
			/// </summary>
			private PropertyDifferenceCollection mobjContainerProperties;
		#endregion
			
		#region Constructors
			public ObjectDifferenceCollection()
			{

			}

			/// <summary>
			/// Opens the file with comments, whitespace and processing instructions skipped and no
			/// validation, so the parser only meets element content. The reader is closed once
			/// parsing returns.
			/// </summary>
			public ObjectDifferenceCollection(string pstrDifferencesFilePath)
			{
				XmlReader domDifferences;

				XmlReaderSettings settings = new XmlReaderSettings();

				settings.IgnoreComments = true;
				settings.IgnoreWhitespace = true;
				settings.IgnoreProcessingInstructions = true;
				settings.ValidationType = ValidationType.None;

				domDifferences = XmlReader.Create(pstrDifferencesFilePath, settings);

				ParseDiffCollectionXML(domDifferences);

				domDifferences.Close();
					domDifferences = null;
			}
		#endregion
			
		#region Public Properties
			/// <summary>
			/// Created on first read, so callers can add to it without setting it first.
			/// </summary>
			public SPF.Common.DifferenceClasses.PropertyDifferenceCollection ContainerProperties 
			{
				get 
				{ 
					if(mobjContainerProperties == null)
					{
						mobjContainerProperties = new PropertyDifferenceCollection();
					}

					return mobjContainerProperties; 
				}
				
				set 
				{ 
					mobjContainerProperties = value; 
				}
			}
		#endregion
			
		#region Public Methods
			public SPF.SmartComponentModel.ISmartComponent this[int index]
			{
				//search by collection index
				get { return (SPF.Common.DifferenceClasses.ObjectDifference)List[index]; }
			}

			/// <summary>
			/// Scans linearly and compares against the old value ("Value") of the IObject
			/// interface's UID property; objects lacking that interface or property are skipped,
			/// and null is returned when nothing matches.
			/// </summary>
			public SPF.SmartComponentModel.ISmartComponent this[string UID]
			{
				//search by uid
				get 
				{
					SPF.SmartComponentModel.ISmartComponent objReturn = null;

					foreach (SPF.Common.DifferenceClasses.ObjectDifference objDifference in List)
					{
						if (objDifference.Interfaces["IObject"] != null)
							if (((PropertyDifference)objDifference.Interfaces["IObject"].Properties["UID"]) != null)
								if (((PropertyDifference)objDifference.Interfaces["IObject"].Properties["UID"]).Value.ToString() == UID)
								{
									objReturn = objDifference;
									break;
								}
					}

					return objReturn;
				}
			}
		#endregion
			
		#region Private Methods
			/// <summary>
			/// The XML is read as a flat stream, and nesting is inferred from document order rather
			/// than from element depth. Each "di" is attached to the most recent "do", and each
			/// "dp" to the most recent "di". Attributes used are cd (class definition), id
			/// (interface definition), pd (property definition), s (state), ov (old value) and nv
			/// (new value).
			/// </summary>
			private void ParseDiffCollectionXML(XmlReader pobjReader)
			{
				ObjectDifference objCurObjDifference = null;

				InterfaceDifference objCurIntDifference = null;

				PropertyDifference objCurPropDifference = null;

				pobjReader.MoveToContent();

				// Read in the elements of the XML document
		        while (pobjReader.Read())
				{
					if (pobjReader.IsStartElement())
					{
						string strElement = pobjReader.Name;
						
						if(strElement == "do")
						{
							string strClassDefinitionUID = pobjReader.GetAttribute("cd");
							DifferenceState objState = ParseDifferenceState(pobjReader.GetAttribute("s"));
							objCurObjDifference = new ObjectDifference(objState, strClassDefinitionUID);
							Add(objCurObjDifference);

							// GetAttribute does not move the reader, so this leaves it on the
							// current element before the next Read.
							pobjReader.MoveToElement();
						}
						else if(strElement == "di")
						{
							string strInterfaceDefinitionUID = pobjReader.GetAttribute("id");
							DifferenceState objState = ParseDifferenceState(pobjReader.GetAttribute("s"));
							objCurIntDifference = new InterfaceDifference(objState, strInterfaceDefinitionUID);
							objCurObjDifference.Interfaces.Add(objCurIntDifference);

							pobjReader.MoveToElement();
						}
						else if(strElement == "dp")
						{
							string strPropertyDefinitionUID = pobjReader.GetAttribute("pd");
							DifferenceState objState = ParseDifferenceState(pobjReader.GetAttribute("s"));
							string strValue = pobjReader.GetAttribute("ov");
							string strNewValue = pobjReader.GetAttribute("nv");

							objCurPropDifference = new PropertyDifference(objState, strPropertyDefinitionUID, strValue, strNewValue);
							objCurIntDifference.Properties.Add(objCurPropDifference);

							pobjReader.MoveToElement();
						}
					}
		        }

				// Second pass after the whole tree exists: copies UID and Name into Attributes.
				// Added objects take the new value, because their values exist only as "nv"; all
				// other states take the old value. For example, a "do" with s="1" and a UID "dp"
				// with nv="X" gets UID attribute "X".
				foreach(ObjectDifference objDifference in this)
				{
					if(objDifference.Interfaces["IObject"].Properties["UID"] != null)
					{
						string strUID = "";

						if(objDifference.State == DifferenceState.Added)
							strUID = ((PropertyDifference)objDifference.Interfaces["IObject"].Properties["UID"]).NewValue;
						else
							strUID = ((PropertyDifference)objDifference.Interfaces["IObject"].Properties["UID"]).Value;

						objDifference.Attributes.SetAttribute("UID").Value = strUID;
					}

					if(objDifference.Interfaces["IObject"].Properties["Name"] != null)
					{
						string strName = "";

						if(objDifference.State == DifferenceState.Added)
							strName = ((PropertyDifference)objDifference.Interfaces["IObject"].Properties["Name"]).NewValue;
						else
							strName = ((PropertyDifference)objDifference.Interfaces["IObject"].Properties["Name"]).Value;

						objDifference.Attributes.SetAttribute("Name").Value = strName;
					}
				}
			}

			/// <summary>
			/// Accepts either the numeric code or the word. "Changed" and "Updated" both map to
			/// Changed. Any other string, including null, falls through to
			/// default(DifferenceState), the enum's zero value.
			/// </summary>
			private DifferenceState ParseDifferenceState(string pstrState)
			{
				switch(pstrState)
				{
					case "1":
					case "Added":
						return DifferenceState.Added;
					case "2":
					case "Changed":
					case "Updated":
						return DifferenceState.Changed;
					case "3":
					case "Matched":
						return DifferenceState.Matched;
					case "4":
					case "Removed":
						return DifferenceState.Removed;
				}

				return default(DifferenceState);
			}

			/// <summary>
			/// Returns the index at which the item was stored, as IList.Add does.
			/// </summary>
			public int Add(ObjectDifference value)
			{
				return List.Add(value);
			}

			public ObjectDifference Add(DifferenceState pobjState, string pstrClassDefintionUID)
			{
				ObjectDifference objReturn = new ObjectDifference(pobjState, pstrClassDefintionUID);
				Add(objReturn);

				return objReturn;
			}

			/// <summary>
			/// Adds the same ObjectDifference instances rather than copies, so both collections
			/// then share them.
			/// </summary>
			public void AddRange(ObjectDifferenceCollection pobjCollection)
			{
				foreach(ObjectDifference objObject in pobjCollection)
					Add(objObject);
			}

			/// <summary>
			/// Container attributes take Value for Added and Matched properties and NewValue for
			/// Changed ones; Removed container properties are not written. Each object then becomes
			/// one child element built by GetObjectNode, whatever its state.
			/// </summary>
			public XmlDocument GetObjectNodes()
			{
				XmlDocument domReturn = new XmlDocument();
				XmlElement nodContainer = (XmlElement)domReturn.AppendChild(domReturn.CreateElement("Container"));

				foreach(PropertyDifference objProperty in ContainerProperties)
				{
					switch(objProperty.State)
					{
						case DifferenceState.Added:
						case DifferenceState.Matched:
							nodContainer.SetAttribute(objProperty.PropertyDefinitionUID, objProperty.Value);
							break;
						case DifferenceState.Changed:
							nodContainer.SetAttribute(objProperty.PropertyDefinitionUID, objProperty.NewValue);
							break;
					}
				}

				foreach(ObjectDifference objObject in this)
					nodContainer.AppendChild(GetObjectNode(domReturn, objObject));

				return domReturn;
			}
			
			/// <summary>
			/// Element name is the class definition UID, with one child per interface named by its
			/// interface definition UID. Each property becomes an attribute holding the new value
			/// for Changed or Added and the old value otherwise. For example, a Changed Name with
			/// ov="A" and nv="B" becomes Name="B".
			/// </summary>
			private XmlElement GetObjectNode(XmlDocument pdomOwnerDocument, ObjectDifference pobjObject)
			{
				XmlElement nodObject;

				StringCollection objExcludeProperties = new StringCollection();
				objExcludeProperties.Add("OBID");

				nodObject = pdomOwnerDocument.CreateElement(pobjObject.ClassDefinitionUID);

				foreach(KeyValuePair<string, InterfaceDifference> objInterface in pobjObject.Interfaces)
				{
					InterfaceDifference objCurInterface = objInterface.Value;

					XmlElement nodInterface = pdomOwnerDocument.CreateElement(objCurInterface.InterfaceDefinitionUID);

					foreach(PropertyDifference objProperty in objCurInterface.Properties)
					{
						if(objProperty.State == DifferenceState.Changed || objProperty.State == DifferenceState.Added)
							nodInterface.SetAttribute(objProperty.PropertyDefinitionUID, objProperty.NewValue);
						else
							nodInterface.SetAttribute(objProperty.PropertyDefinitionUID, objProperty.Value);
					}

					nodObject.AppendChild(nodInterface);
				}

				return nodObject;
			}

			/// <summary>
			/// Container attributes follow the same rules as GetObjectNodes. Objects are then
			/// emitted in two passes so that every "Rel" object's instruction comes after the
			/// instructions for all other objects. Calling GetOverallState here also refreshes each
			/// object's "OverallState" attribute.
			/// </summary>
			public XmlDocument GetInstructions()
			{
				XmlDocument domReturn = new XmlDocument();
				XmlElement nodContainer = (XmlElement)domReturn.AppendChild(domReturn.CreateElement("Container"));

				foreach(PropertyDifference objProperty in ContainerProperties)
				{
					switch(objProperty.State)
					{
						case DifferenceState.Added:
						case DifferenceState.Matched:
							nodContainer.SetAttribute(objProperty.PropertyDefinitionUID, objProperty.Value);
							break;
						case DifferenceState.Changed:
							nodContainer.SetAttribute(objProperty.PropertyDefinitionUID, objProperty.NewValue);
							break;
					}
				}

				//Update all Instructions first
				foreach(ObjectDifference objObject in this)
				{
					// Objects that are already instructions are copied through as plain object
					// nodes instead of being turned into new instructions.
					if(objObject.ClassDefinitionUID == "UpdateInstruction" || objObject.ClassDefinitionUID == "CreateInstruction" || objObject.ClassDefinitionUID == "DeleteInstruction")
						nodContainer.AppendChild(GetObjectNode(nodContainer.OwnerDocument, objObject));
					else if(objObject.ClassDefinitionUID != "Rel" && objObject.GetOverallState() != DifferenceOverallState.Identical)
					{
						// Only Added, Removed and Matched objects produce an instruction; any
						// other state adds nothing here.
						switch(objObject.State)
						{
							case DifferenceState.Added:
								OnAppendInsertInstruction(nodContainer, objObject);
								break;
							case DifferenceState.Removed:
								OnAppendDeleteInstruction(nodContainer, objObject);
								break;
							case DifferenceState.Matched:
								OnAppendUpdateInstruction(nodContainer, objObject);
								break;
						}
					}
				}

				//then update Rel's
				foreach(ObjectDifference objObject in this)
				{
					// Second pass handles only "Rel" objects, using the same state dispatch as the
					// first pass.
					if(objObject.ClassDefinitionUID == "Rel" && objObject.GetOverallState() != DifferenceOverallState.Identical)
					{
						switch(objObject.State)
						{
							case DifferenceState.Added:
								OnAppendInsertInstruction(nodContainer, objObject);
								break;
							case DifferenceState.Removed:
								OnAppendDeleteInstruction(nodContainer, objObject);
								break;
							case DifferenceState.Matched:
								OnAppendUpdateInstruction(nodContainer, objObject);
								break;
						}
					}
				}

				return domReturn;
			}

			/// <summary>
			/// Builds an InsertInstruction from the object's new values. Its IObject gets a fresh
			/// braced GUID and the name "Insert_" plus the new Name, or the new UID when there is
			/// no Name property. Every interface is listed in AddedInterfaces joined by "~". Every
			/// property, whatever its state or value, goes into PropValues as
			/// interface\%property\%value triples joined by \%. For example, IObject with UID u1
			/// and Name n gives "IObject\%UID\%u1\%IObject\%Name\%n".
			/// </summary>
			protected void OnAppendInsertInstruction(XmlElement pnodContainer, ObjectDifference pobjObject)
			{
				string strName;
				string strNewPropertyValues;
				string strAddedInterfaces;

				XmlElement nodInstruction;
				XmlElement nodObject;
				XmlElement nodRefObject;
				XmlElement nodInsertInstruction;
				XmlElement nodInstructionInterface;
				XmlElement nodPropValues;

				if(((PropertyDifference)pobjObject.Interfaces["IObject"].Properties["Name"]) == null)
					strName = ((PropertyDifference)pobjObject.Interfaces["IObject"].Properties["UID"]).NewValue;
				else
					strName = ((PropertyDifference)pobjObject.Interfaces["IObject"].Properties["Name"]).NewValue;

				nodInstruction = (XmlElement)pnodContainer.AppendChild(pnodContainer.OwnerDocument.CreateElement("InsertInstruction"));

				nodObject = (XmlElement)nodInstruction.AppendChild(nodInstruction.OwnerDocument.CreateElement("IObject"));
				nodObject.SetAttribute("UID", "{" + Guid.NewGuid().ToString() + "}");
				nodObject.SetAttribute("Name", "Insert_" + strName);

				nodRefObject = (XmlElement)nodInstruction.AppendChild(nodInstruction.OwnerDocument.CreateElement("IRefObject"));
				nodRefObject.SetAttribute("RefClass", pobjObject.ClassDefinitionUID);
				// RefUID takes the new value, since an added object's UID exists
				// only as a new value.
				nodRefObject.SetAttribute("RefUID", ((PropertyDifference)pobjObject.Interfaces["IObject"].Properties["UID"]).NewValue);
				nodRefObject.SetAttribute("RefName", strName);

				strNewPropertyValues = "";
				strAddedInterfaces = "";

				foreach(KeyValuePair<string, InterfaceDifference> objInterface in pobjObject.Interfaces)
				{
					InterfaceDifference objCurInterface = objInterface.Value;

					if(strAddedInterfaces == "")
						strAddedInterfaces = objCurInterface.InterfaceDefinitionUID;
					else
						strAddedInterfaces += "~" + objCurInterface.InterfaceDefinitionUID;

					foreach(PropertyDifference objProperty in objCurInterface.Properties)
					{
						if(strNewPropertyValues == "")
							strNewPropertyValues = objCurInterface.InterfaceDefinitionUID + "\\%" + objProperty.PropertyDefinitionUID + "\\%" + objProperty.NewValue;
						else
							strNewPropertyValues += "\\%" + objCurInterface.InterfaceDefinitionUID + "\\%" + objProperty.PropertyDefinitionUID + "\\%" + objProperty.NewValue;
					}
				}

				nodPropValues = (XmlElement)nodInstruction.AppendChild(nodInstruction.OwnerDocument.CreateElement("IPropValues"));
				nodPropValues.SetAttribute("PropValues", strNewPropertyValues);
				nodPropValues.SetAttribute("AddedInterfaces", strAddedInterfaces);

				// IInsertInstruction and IInstruction are appended as empty marker elements
				// carrying no attributes.
				nodInsertInstruction = (XmlElement)nodInstruction.AppendChild(nodInstruction.OwnerDocument.CreateElement("IInsertInstruction"));
				nodInstructionInterface = (XmlElement)nodInstruction.AppendChild(nodInstruction.OwnerDocument.CreateElement("IInstruction"));
			}

			/// <summary>
			/// Builds a DeleteInstruction from the object's old values: the name falls back to the
			/// old UID when there is no Name property. RefUID takes the old UID, and the
			/// instruction carries DeleteTransition="Terminated". No property values are written.
			/// </summary>
			protected void OnAppendDeleteInstruction(XmlElement pnodContainer, ObjectDifference pobjObject)
			{
				string strName;

				XmlElement nodInstruction;
				XmlElement nodObject;
				XmlElement nodRefObject;
				XmlElement nodDeleteInstruction;
				XmlElement nodInstructionInterface;

				if(((PropertyDifference)pobjObject.Interfaces["IObject"].Properties["Name"]) == null)
					strName = ((PropertyDifference)pobjObject.Interfaces["IObject"].Properties["UID"]).Value;
				else
					strName = ((PropertyDifference)pobjObject.Interfaces["IObject"].Properties["Name"]).Value;

				nodInstruction = (XmlElement)pnodContainer.AppendChild(pnodContainer.OwnerDocument.CreateElement("DeleteInstruction"));

				nodObject = (XmlElement)nodInstruction.AppendChild(nodInstruction.OwnerDocument.CreateElement("IObject"));
				nodObject.SetAttribute("UID", "{" + Guid.NewGuid().ToString() + "}");
				nodObject.SetAttribute("Name", "Delete_" + strName);

				nodRefObject = (XmlElement)nodInstruction.AppendChild(nodInstruction.OwnerDocument.CreateElement("IRefObject"));
				nodRefObject.SetAttribute("RefClass", pobjObject.ClassDefinitionUID);
				nodRefObject.SetAttribute("RefUID", ((PropertyDifference)pobjObject.Interfaces["IObject"].Properties["UID"]).Value);
				nodRefObject.SetAttribute("RefName", strName);

				nodDeleteInstruction = (XmlElement)nodInstruction.AppendChild(nodInstruction.OwnerDocument.CreateElement("IDeleteInstruction"));
				nodDeleteInstruction.SetAttribute("DeleteTransition", "Terminated");
				nodInstructionInterface = (XmlElement)nodInstruction.AppendChild(nodInstruction.OwnerDocument.CreateElement("IInstruction"));
			}

			/// <summary>
			/// Describes an existing object's changes as an UpdateInstruction. Added and Removed
			/// interfaces are collected into "~"-separated lists, and property changes go into a
			/// \%-separated PropValues string. The instruction is attached only if any of these
			/// three is non-empty. An Added or Changed property with an empty new value is not
			/// written to PropValues; it sets blnShowObject instead, which appends the whole object
			/// node after the instruction.
			/// </summary>
			protected void OnAppendUpdateInstruction(XmlElement pnodContainer, ObjectDifference pobjObject)
			{
				bool blnShowObject = false;
				
				XmlElement nodUpdateInstruction;
				XmlElement nodObject;
				XmlElement nodRefObject;
				XmlElement nodUpdateInstruction_Interface;
				XmlElement nodInstruction_Interface;
				XmlElement nodPropValues;

				string strName = string.Empty;
				string strUID = string.Empty;
				string strAddedInterfaces = string.Empty;
				string strRemovedInterfaces = string.Empty;
				string strNewPropertyValues;

				if(((PropertyDifference)pobjObject.Interfaces["IObject"].Properties["UID"]) != null)
					strUID = ((PropertyDifference)pobjObject.Interfaces["IObject"].Properties["UID"]).Value;

				if(((PropertyDifference)pobjObject.Interfaces["IObject"].Properties["Name"]) != null)
					strName = ((PropertyDifference)pobjObject.Interfaces["IObject"].Properties["Name"]).Value;

				// Created detached from the container so it can be dropped when it turns out to
				// carry no changes.
				nodUpdateInstruction = pnodContainer.OwnerDocument.CreateElement("UpdateInstruction");

				nodObject = (XmlElement)nodUpdateInstruction.AppendChild(nodUpdateInstruction.OwnerDocument.CreateElement("IObject"));
				nodObject.SetAttribute("UID", "{" + Guid.NewGuid().ToString() + "}");

				nodRefObject = (XmlElement)nodUpdateInstruction.AppendChild(nodUpdateInstruction.OwnerDocument.CreateElement("IRefObject"));
				nodRefObject.SetAttribute("RefClass", pobjObject.ClassDefinitionUID);

				// RefUID and RefName come from the old values and are omitted when those are
				// empty.
				if(strUID != "")
					nodRefObject.SetAttribute("RefUID", strUID);

				if(strName != "")
					nodRefObject.SetAttribute("RefName", strName);


				strNewPropertyValues = "";
				strAddedInterfaces = "";
				strRemovedInterfaces = "";

				foreach(KeyValuePair<string, InterfaceDifference> objInterface in pobjObject.Interfaces)
				{
					InterfaceDifference objCurInterface = objInterface.Value;

					// Matched interfaces contribute to neither list, but their properties are
					// still examined below.
					switch(objCurInterface.State)
					{
						case DifferenceState.Added:
							if(strAddedInterfaces == "")
								strAddedInterfaces = objCurInterface.InterfaceDefinitionUID;
							else
								strAddedInterfaces += "~" + objCurInterface.InterfaceDefinitionUID;
							break;
						case DifferenceState.Removed:
							if(strRemovedInterfaces == "")
								strRemovedInterfaces = objCurInterface.InterfaceDefinitionUID;
							else
								strRemovedInterfaces += "~" + objCurInterface.InterfaceDefinitionUID;
							break;
						case DifferenceState.Matched:
							break;
					}

					foreach(PropertyDifference objProperty in objCurInterface.Properties)
					{
						switch(objProperty.State)
						{
							case DifferenceState.Added:
								if(objProperty.NewValue != "")
								{
									if(strNewPropertyValues == "")
										strNewPropertyValues = objCurInterface.InterfaceDefinitionUID + "\\%" + objProperty.PropertyDefinitionUID + "\\%" + objProperty.NewValue;
									else
										strNewPropertyValues += "\\%" + objCurInterface.InterfaceDefinitionUID + "\\%" + objProperty.PropertyDefinitionUID + "\\%" + objProperty.NewValue;
								}
								else
								{
									blnShowObject = true;
								}
								break;
							case DifferenceState.Changed:
								if(objProperty.NewValue != "")
								{
									if(strNewPropertyValues == "")
										strNewPropertyValues = objCurInterface.InterfaceDefinitionUID + "\\%" + objProperty.PropertyDefinitionUID + "\\%" + objProperty.NewValue;
									else
										strNewPropertyValues += "\\%" + objCurInterface.InterfaceDefinitionUID + "\\%" + objProperty.PropertyDefinitionUID + "\\%" + objProperty.NewValue;
								}
								else
								{
									blnShowObject = true;
								}
								break;
							// A Removed property is written with an empty value slot, as in
							// "IObject\%Desc\%". Matched properties are skipped.
							case DifferenceState.Removed:
								if(strNewPropertyValues == "")
									strNewPropertyValues = objCurInterface.InterfaceDefinitionUID + "\\%" + objProperty.PropertyDefinitionUID + "\\%";
								else
									strNewPropertyValues += "\\%" + objCurInterface.InterfaceDefinitionUID + "\\%" + objProperty.PropertyDefinitionUID + "\\%";
								break;
						}
					}
				}

				nodPropValues = (XmlElement)nodUpdateInstruction.AppendChild(nodUpdateInstruction.OwnerDocument.CreateElement("IPropValues"));
				nodPropValues.SetAttribute("PropValues", strNewPropertyValues);
				nodPropValues.SetAttribute("AddedInterfaces", strAddedInterfaces);

				// Removed interfaces go on IUpdateInstruction, while added ones go on IPropValues.
				nodUpdateInstruction_Interface = (XmlElement)nodUpdateInstruction.AppendChild(nodUpdateInstruction.OwnerDocument.CreateElement("IUpdateInstruction"));
				nodUpdateInstruction_Interface.SetAttribute("RemovedInterfaces", strRemovedInterfaces);
				nodInstruction_Interface = (XmlElement)nodUpdateInstruction.AppendChild(nodUpdateInstruction.OwnerDocument.CreateElement("IInstruction"));

				// For example, an object whose only change is Name from "A" to "B" gets PropValues
				// "IObject\%Name\%B" and is attached.
				if(strNewPropertyValues != "" || strAddedInterfaces != "" || strRemovedInterfaces != "")
					pnodContainer.AppendChild(nodUpdateInstruction);

				// Appended after the instruction, and only when the object itself is not Removed.
				if(blnShowObject == true && pobjObject.State != DifferenceState.Removed)
					pnodContainer.AppendChild(GetObjectNode(pnodContainer.OwnerDocument, pobjObject));
			}
		#endregion
	}

}
