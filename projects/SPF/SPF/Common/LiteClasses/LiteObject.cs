/*
 * Represents one object or relationship as flat string fields plus a two-level map from interface
 * name to property name to value, and renders it as an XmlElement tree. The constructor demands an
 * OBID, UID and class definition, while the map and the related-items collection are created
 * lazily on first access. Property methods reject blank interface or property names and change the
 * concurrent maps in place; properties outside any modelled interface go under a NotModelled
 * interface. ToXML writes the fixed fields and each interface as elements and attributes under a
 * root named after the class definition, and ToXMLForRel adds an IRel element with end UIDs and
 * OBIDs for relationships.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Collections.Concurrent;
using System.Xml;

namespace SPF.Common.LiteClasses
{
    [DataContract(Namespace = "")]
    public class LiteObject
    {
        [DataMember(Name = "ClassDef")]
        private string mstrClassDefUID;     // ClassDefUID
        [DataMember(Name = "OBID")]
        private string mstrOBID;            // OBID
        [DataMember(Name = "UID")]
        private string mstrUID;             // UID
        [DataMember(Name = "DomainUID")]
        private string mstrDomainUID;
        [DataMember(Name = "DefUID")]
        private string mstrDefUID;
        [DataMember(Name = "UID1")]
        private string mstrUID1;
        [DataMember(Name = "UID2")]
        private string mstrUID2;
        [DataMember(Name = "DomainUID1")]
        private string mstrDomainUID1;
        [DataMember(Name = "DomainUID2")]
        private string mstrDomainUID2;
        [DataMember(Name = "Name")]
        private string mstrName;
        [DataMember(Name = "ContainerID")]
        private string mstrContainerID;
        [DataMember(Name = "OrderValue")]
        private string mstrOrderValue;
        [DataMember(Name = "IsRequired")]
        private string mstrIsRequired;
        [DataMember(Name = "Description")]
        private string mstrDesc;
        [DataMember(Name = "DN")]
        private string mstrDisplayName;     // DisplayName
        [DataMember(Name = "Config")]
        private string mstrConfig;
        [DataMember(Name = "InterfaceAndProperties")]
        private ConcurrentDictionary<string, ConcurrentDictionary<string, string>> mobjIDefProps;        //InterfaceName - PropertyName - Value
        /// <summary>
        /// Not a data member, so it is not serialised; it is built on first use of RelatedItems.
        /// </summary>
        LiteObjectCollection mobjRels;
        /// <summary>
        /// Class definitions that get no automatic ISchemaObj element in ToXML even when their
        /// DomainUID is SCHEMA; one set shared by all instances.
        /// </summary>
        static HashSet<string> mcolIsExcludedSchemaDomainClassDef =
            new HashSet<string>() { "MappingToSPFMapFunction", "Tool", "ToolSchema", "SPFMapFunctionDef" };


        /// <summary>
        /// A null or empty OBID, UID or class definition throws ArgumentException, checked in that
        /// order; every other field stays null until set.
        /// </summary>
        public LiteObject(string pstrOBID, string pstrUID, string pstrClassDefUID)
        {
            if (string.IsNullOrEmpty(pstrOBID)) throw new ArgumentException("OBID is empty");
            if (string.IsNullOrEmpty(pstrUID)) throw new ArgumentException("UID is empty");
            if (string.IsNullOrEmpty(pstrClassDefUID)) throw new ArgumentException("ClassDef is empty");
            this.ClassDefUID = pstrClassDefUID;
            this.OBID = pstrOBID;
            this.UID = pstrUID;
        }


        #region "Properties"
        public string ClassDefUID
        {
            get
            {
                return mstrClassDefUID;
            }
            set
            {
                mstrClassDefUID = value;
            }
        }
        /// <summary>
        /// Created empty on first read, so callers never get null here, including for instances
        /// whose field was never assigned.
        /// </summary>
        public ConcurrentDictionary<string, ConcurrentDictionary<string, string>> InterfaceAndProperties
        {
            get
            {
                if (mobjIDefProps == null) mobjIDefProps = new ConcurrentDictionary<string, ConcurrentDictionary<string, string>>();
                return mobjIDefProps;
            }
        }

        public string OBID
        {
            get
            {
                return mstrOBID;
            }
            set
            {
                mstrOBID = value;
            }
        }

        public string UID
        {
            get
            {
                return mstrUID;
            }
            set
            {
                mstrUID = value;
            }
        }
        public string Name
        {
            get
            {
                return mstrName;
            }
            set
            {
                mstrName = value;
            }
        }
        /// <summary>
        /// The collection is created with the UID current at first access and keeps it as its
        /// parent UID. Setting UID afterwards therefore does not change which relationships
        /// GetRelatedItemUID1s and GetRelatedItemUID2s treat as pointing at this object.
        /// </summary>
        public LiteObjectCollection RelatedItems
        {
            get
            {
                if (mobjRels == null)
                    mobjRels = new LiteObjectCollection(this.UID);
                return mobjRels;
            }
        }
        public string DefUID
        {
            get
            {
                return mstrDefUID;
            }
            set
            {
                mstrDefUID = value;
            }
        }
        public string UID1
        {
            get
            {
                return mstrUID1;
            }
            set
            {
                mstrUID1 = value;
            }
        }
        public string UID2
        {
            get
            {
                return mstrUID2;
            }
            set
            {
                mstrUID2 = value;
            }
        }
        public string DomainUID
        {
            get
            {
                return mstrDomainUID;
            }
            set
            {
                mstrDomainUID = value;
            }
        }
        public string DomainUID1
        {
            get
            {
                return mstrDomainUID1;
            }
            set
            {
                mstrDomainUID1 = value;
            }
        }
        public string DomainUID2
        {
            get
            {
                return mstrDomainUID2;
            }
            set
            {
                mstrDomainUID2 = value;
            }
        }
        public string ContainerID
        {
            get
            {
                return mstrContainerID;
            }
            set
            {
                mstrContainerID = value;
            }
        }
        public string IsRequired
        {
            get
            {
                return mstrIsRequired;
            }
            set
            {
                mstrIsRequired = value;
            }
        }
        public string OrderValue
        {
            get
            {
                return mstrOrderValue;
            }
            set
            {
                mstrOrderValue = value;
            }
        }

        public string Description
        {
            get
            {
                return mstrDesc;
            }
            set
            {
                mstrDesc = value;
            }
        }

        public string DisplayName
        {
            get
            {
                return mstrDisplayName;
            }
            set
            {
                mstrDisplayName = value;
            }
        }

        public string Config
        {
            get
            {
                return mstrConfig;
            }
            set
            {
                mstrConfig = value;
            }
        }
        #endregion


        /// <summary>
        /// Stores the value under the fixed interface NotModelled and replaces any existing value
        /// of the same name; RemoveNotModelledInterface drops all such properties at once.
        /// </summary>
        public void AddPropertyNotModelled(string pstrPDef, string pstrValue)
        {
            if (string.IsNullOrWhiteSpace(pstrPDef)) throw new ArgumentException("PropertyDef is empty");
            //add not modelled property - no additional checks
            //if property with same name already exists, it is first overwritten
            AddOrUpdateProperty("NotModelled", pstrPDef, pstrValue);
        }

        /// <summary>
        /// Adds the property or replaces its value, creating the interface entry when needed.
        /// Example: after AddInterface("IFoo") the entry maps to null, so a first call with P and 1
        /// swaps in a new inner map and adds P=1; a second call with 2 reads the old 1 and swaps it
        /// for 2.
        /// </summary>
        public void AddOrUpdateProperty(string pstrIDef, string pstrPDef, string pstrValue)
        {
            ConcurrentDictionary<string, string> objPDefs = null;
            string strOldValue;

            if (string.IsNullOrWhiteSpace(pstrIDef)) throw new ArgumentException("InterfaceDef is empty");
            if (string.IsNullOrWhiteSpace(pstrPDef)) throw new ArgumentException("PropertyDef is empty");

            objPDefs = null;
            // A missing interface gets a fresh inner map, and that map is the one written to
            // below.
            if (!this.InterfaceAndProperties.ContainsKey(pstrIDef))
            {
                objPDefs = new ConcurrentDictionary<string, string>();
                this.InterfaceAndProperties.TryAdd(pstrIDef, objPDefs);
            }
            // Reached only when the interface already existed. A null inner map left by
            // AddInterface is replaced through TryUpdate with null as the comparand.
            if (objPDefs == null)
            {
                this.InterfaceAndProperties.TryGetValue(pstrIDef, out objPDefs);
                if (objPDefs == null)
                {
                    objPDefs = new ConcurrentDictionary<string, string>();
                    this.InterfaceAndProperties.TryUpdate(pstrIDef, objPDefs, null);
                }
            }
            
            if (!objPDefs.ContainsKey(pstrPDef)) objPDefs.TryAdd(pstrPDef, pstrValue);
            else
            {
                strOldValue = "";
                // TryUpdate uses the value just read as its comparand, so the write lands only if
                // that value has not changed in between.
                if (objPDefs.TryGetValue(pstrPDef, out strOldValue)) objPDefs.TryUpdate(pstrPDef, pstrValue, strOldValue);
            }


        }




        /// <summary>
        /// Searches every interface for the property name and returns the first value found. If
        /// several interfaces hold it, the winner follows the dictionary's enumeration order, which
        /// is not defined. Returns an empty string when no interface contains it.
        /// </summary>
        public string GetProperty(string pstrPDef)
        {
            if (string.IsNullOrWhiteSpace(pstrPDef)) throw new ArgumentException("PropertyDef is empty");
            string strReturn = "";
            foreach (string strIDef in this.InterfaceAndProperties.Keys)
            {
                ConcurrentDictionary<string, string> colPDefs = this.InterfaceAndProperties[strIDef];
                if (colPDefs != null && colPDefs.ContainsKey(pstrPDef))
                {
                    if (colPDefs.TryGetValue(pstrPDef, out strReturn)) break;
                }
            }
            return strReturn;
        }

        /// <summary>
        /// Returns an empty string when the interface is absent or has no inner map. It returns
        /// null when the interface exists without that property, because TryGetValue sets its out
        /// argument to null on failure.
        /// </summary>
        public string GetProperty(string pstrIDef, string pstrPDef)
        {
            if (string.IsNullOrWhiteSpace(pstrIDef)) throw new ArgumentException("InterfaceDef is empty");
            if (string.IsNullOrWhiteSpace(pstrPDef)) throw new ArgumentException("PropertyDef is empty");
            string strReturn = "";
            ConcurrentDictionary<string, string> colPDefs = null;
            if (this.InterfaceAndProperties.TryGetValue(pstrIDef, out colPDefs))
                if (colPDefs != null)
                    colPDefs.TryGetValue(pstrPDef, out strReturn);
            return strReturn;
        }

        /// <summary>
        /// Does nothing if the interface or property is missing; the interface entry stays even
        /// after its last property is removed.
        /// </summary>
        public void DeleteProperty(string pstrIDef, string pstrPDef)
        {
            if (string.IsNullOrWhiteSpace(pstrIDef)) throw new ArgumentException("InterfaceDef is empty");
            if (string.IsNullOrWhiteSpace(pstrPDef)) throw new ArgumentException("PropertyDef is empty");

            ConcurrentDictionary<string, string> colPDefs = null;
            if (this.InterfaceAndProperties.TryGetValue(pstrIDef, out colPDefs))
                if (colPDefs != null && colPDefs.ContainsKey(pstrPDef))
                {
                    string strRemoved = "";
                    colPDefs.TryRemove(pstrPDef, out strRemoved);
                }
        }


        /// <summary>
        /// Registers the interface with a null inner map. ToXML still writes an element for it, and
        /// AddOrUpdateProperty supplies the map later.
        /// </summary>
        public void AddInterface(string pstrIDef)
        {
            if (string.IsNullOrWhiteSpace(pstrIDef)) throw new ArgumentException("InterfaceDef is empty");
            //no exception if already exists
            if (!this.InterfaceAndProperties.ContainsKey(pstrIDef))
                this.InterfaceAndProperties.TryAdd(pstrIDef, null);
        }

        /// <summary>
        /// Drops the interface together with all its properties; a missing name is ignored.
        /// </summary>
        public void RemoveInterface(string pstrIDef)
        {
            if (string.IsNullOrWhiteSpace(pstrIDef)) throw new ArgumentException("InterfaceDef is empty");
            ConcurrentDictionary<string, string> colValues = null;
            if (this.InterfaceAndProperties.TryRemove(pstrIDef, out colValues))
            {
            }
        }

        public void RemoveNotModelledInterface()
        {
            RemoveInterface("NotModelled");
        }

        /// <summary>
        /// Returns true only when the property exists under that interface. On false, rstrResult
        /// keeps its incoming value if the interface is missing or has no map, but is set to null
        /// if the interface exists without the property.
        /// </summary>
        public bool TryGetProperty(string pstrInterfaceDefUID, string pstrPropertyDefUID, ref string rstrResult)
        {
            if (string.IsNullOrWhiteSpace(pstrInterfaceDefUID)) throw new ArgumentException("InterfaceDef is empty");
            if (string.IsNullOrWhiteSpace(pstrPropertyDefUID)) throw new ArgumentException("PropertyDef is empty");
            bool blnSucess = false;
            ConcurrentDictionary<string, string> colPDefs = null;
            if (this.InterfaceAndProperties.TryGetValue(pstrInterfaceDefUID, out colPDefs))
                if (colPDefs != null)
                    blnSucess = colPDefs.TryGetValue(pstrPropertyDefUID, out rstrResult);
            return blnSucess;
        }
        

        #region "XMLConversion"

        /// <summary>
        /// Produces the reduced form: no DomainUID, Config or ContainerID attributes, and the names
        /// listed in ExcludeProperty are skipped.
        /// </summary>
        public XmlElement ToXML(ConcurrentDictionary<string, string> pcolResourceLookup)
        {
            return ToXML(false, pcolResourceLookup);
        }

        /// <summary>
        /// Builds a new XmlDocument on each call and returns its root element, so a caller adding
        /// it to another document must import it, as ToXMLForRel does. Fixed fields are written
        /// first and map properties afterwards with SetAttribute, so a stored IObject property
        /// named Name or UID replaces the value taken from the field.
        /// </summary>
        public XmlElement ToXML(bool pblnAllProperties, ConcurrentDictionary<string, string> pcolResourceLookup)
        {
            XmlDocument objXmlDoc = new XmlDocument();
            XmlElement objClass = objXmlDoc.CreateElement(this.ClassDefUID);
            objXmlDoc.AppendChild(objClass);
            XmlElement objSc = null;
            XmlElement objIO = objXmlDoc.CreateElement("IObject");
            objClass.AppendChild(objIO);
            objIO.SetAttribute("OBID", this.OBID);
            objIO.SetAttribute("UID", this.UID);
            if (pblnAllProperties) objIO.SetAttribute("DomainUID", this.DomainUID);
            if (!string.IsNullOrWhiteSpace(this.Name)) objIO.SetAttribute("Name", this.Name);
            if (!string.IsNullOrWhiteSpace(this.Description)) objIO.SetAttribute("Description", this.Description);
            if (!string.IsNullOrWhiteSpace(this.Config) && pblnAllProperties) objIO.SetAttribute("Config", this.Config);
            if (!string.IsNullOrWhiteSpace(this.ContainerID) && pblnAllProperties) objIO.SetAttribute("ContainerID", this.ContainerID);
            // Case-sensitive test: a DomainUID of Schema, or null, does not match, so no
            // ISchemaObj element is added at this point.
            if (string.Compare(this.DomainUID, "SCHEMA", false) == 0 && 
                !mcolIsExcludedSchemaDomainClassDef.Contains(this.ClassDefUID))
            {
                objSc = objXmlDoc.CreateElement("ISchemaObj");
                objClass.AppendChild(objSc);
                // The attribute is written only when DisplayName is set, but its value comes from
                // GetDisplayName, where a resource entry for the UID outranks DisplayName. This is
                // the only use of the lookup map, so the map may be null whenever this branch is
                // not taken.
                if (!string.IsNullOrWhiteSpace(this.DisplayName)) objSc.SetAttribute("DisplayName", this.GetDisplayName(pcolResourceLookup));
            }

            // IObject and ISchemaObj merge into the elements above, creating ISchemaObj if the
            // schema test skipped it. Every other interface becomes its own child element, even
            // when it has no properties.
            foreach (KeyValuePair<string, ConcurrentDictionary<string, string>> objInterface in this.InterfaceAndProperties)
            {
                XmlElement objI = null;
                if (string.Compare(objInterface.Key, "IObject", false) == 0) objI = objIO;
                else if (string.Compare(objInterface.Key, "ISchemaObj", false) == 0)
                {
                    if (objSc == null)
                    {
                        objSc = objXmlDoc.CreateElement("ISchemaObj");
                        objClass.AppendChild(objSc);
                    }
                    objI = objSc;
                }
                else
                {
                    objI = objXmlDoc.CreateElement(objInterface.Key);
                    objClass.AppendChild(objI);
                }
                if (objInterface.Value != null)
                {
                    // In the reduced form, ContainerID, DomainUID, DomainUID1 and DomainUID2 are
                    // skipped whichever interface holds them.
                    foreach (KeyValuePair<string, string> objProperty in objInterface.Value)
                        if (!pblnAllProperties && this.ExcludeProperty(objProperty.Key)) continue;
                        else
                        {
                            objI.SetAttribute(objProperty.Key, objProperty.Value);
                        }
                }
            }
            return objClass;
        }

        public XmlElement ToXMLForRel(ConcurrentDictionary<string, LiteObject> pobjRelatedObjects, ConcurrentDictionary<string, string> pcolResourceLookup)
        {
            return ToXMLForRel(pobjRelatedObjects, false, pcolResourceLookup);
        }

        /// <summary>
        /// Wraps the ToXML output for a relationship. It reuses an IRel element produced from an
        /// IRel interface in the map, or appends a new one, then sets the end attributes. These are
        /// set after the stored properties, so they replace same-named IRel values; for example, a
        /// stored UID1 is overwritten by this.UID1.
        /// </summary>
        public XmlElement ToXMLForRel(ConcurrentDictionary<string, LiteObject> pobjRelatedObjects, bool pblnAllProperties, ConcurrentDictionary<string, string> pcolResourceLookup)
        {
            XmlDocument objXmlDoc = new XmlDocument();

            XmlElement objClass = (XmlElement)objXmlDoc.ImportNode(this.ToXML(pblnAllProperties, pcolResourceLookup), true);
            objXmlDoc.AppendChild(objClass);
            XmlElement objRel = null;
            XmlNode cursel = objClass.SelectSingleNode("IRel");
            if (cursel != null) objRel = (XmlElement)cursel;
            else
            {
                objRel = objXmlDoc.CreateElement("IRel");
                objClass.AppendChild(objRel);
            }
            objRel.SetAttribute("UID1", this.UID1);
            objRel.SetAttribute("UID2", this.UID2);
            if (pblnAllProperties) objRel.SetAttribute("DomainUID1", this.DomainUID1);
            if (pblnAllProperties) objRel.SetAttribute("DomainUID2", this.DomainUID2);
            objRel.SetAttribute("DefUID", this.DefUID);
            // IsRequired and OrderValue are written only when not blank; DomainUID1 and DomainUID2
            // appear only in the full form.
            if (!string.IsNullOrWhiteSpace(this.IsRequired)) objRel.SetAttribute("IsRequired", this.IsRequired);
            if (!string.IsNullOrWhiteSpace(this.OrderValue)) objRel.SetAttribute("OrderValue", this.OrderValue);

            LiteObject o1 = null;
            LiteObject o2 = null;
            // OBID1 and OBID2 are added only when the end UID is a key of pobjRelatedObjects. That
            // map must not be null, and UID1 and UID2 must be set, because ConcurrentDictionary
            // rejects a null key with ArgumentNullException.
            if (pobjRelatedObjects.TryGetValue(this.UID1, out o1)) objRel.SetAttribute("OBID1", o1.OBID);
            if (pobjRelatedObjects.TryGetValue(this.UID2, out o2)) objRel.SetAttribute("OBID2", o2.OBID);

            return objClass;
        }



        /// <summary>
        /// Exact, case-sensitive match against the four names; any other value, including null, is
        /// kept.
        /// </summary>
        private Boolean ExcludeProperty(string pstrPDef)
        {

            bool blnReturn = false;
            if (string.Compare(pstrPDef, "ContainerID", false) == 0) blnReturn = true;
            else if (string.Compare(pstrPDef, "DomainUID", false) == 0) blnReturn = true;
            else if (string.Compare(pstrPDef, "DomainUID1", false) == 0) blnReturn = true;
            else if (string.Compare(pstrPDef, "DomainUID2", false) == 0) blnReturn = true;
            return blnReturn;
        }


        /// <summary>
        /// Fallback chain: resource text for the UID, then DisplayName, then Description, then
        /// Name, then UID, each tried only if the previous one is null or empty. Objects carrying
        /// an IEnumEnum interface skip Description. Example: no resource and no DisplayName, with
        /// IEnumEnum present, Description D and Name N, gives N.
        /// </summary>
        private string GetDisplayName(ConcurrentDictionary<string, string> pcolResourceLookup)
        {
            string strReturn = "";
            if (pcolResourceLookup.ContainsKey(this.UID)) pcolResourceLookup.TryGetValue(this.UID, out strReturn);
            if (string.IsNullOrEmpty(strReturn))
            {
                strReturn = this.DisplayName;
                if (string.IsNullOrEmpty(strReturn))
                {
                    if (!this.InterfaceAndProperties.ContainsKey("IEnumEnum")) strReturn = this.Description;
                    if (string.IsNullOrEmpty(strReturn))
                    {
                        strReturn = this.Name;
                        if (string.IsNullOrEmpty(strReturn)) strReturn = this.UID;
                    }
                }
            }

            return strReturn;
        }





        #endregion

    }
}
