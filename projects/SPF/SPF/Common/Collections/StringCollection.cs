/*
 * Holds string key/value pairs in a DictionaryBase and converts them to and from XML of the form
 * Items/Item with Key and Value attributes. The XmlNode constructor reads the shape that Export
 * writes, so an exported node can be passed back in to rebuild the collection.
 */
using System.Collections;
using System;
using System.Xml;

namespace SPF.Common.Collections {
    public class StringCollection : DictionaryBase {
        public StringCollection() {
        }

        public StringCollection(ref XmlNode pnodItem) : this() {
            // Every child node is cast to XmlElement, so any text or comment child makes the loop
            // throw; a repeated Key makes Add throw.
            foreach (XmlElement objNode in pnodItem.ChildNodes) {
                this.Add(objNode.GetAttribute("Key"), objNode.GetAttribute("Value"));
            }
        }

        public string this[string pstrKey] {
            get {
                // A missing key gives an empty string rather than null.
                return (Dictionary[pstrKey] != null ? Convert.ToString(Dictionary[pstrKey]) : "");
            }
            set {
                Dictionary[pstrKey] = value;
            }
        }

        public void Add(string pstrKey, string pstrValue) {
            Dictionary.Add(pstrKey, pstrValue);
        }

        public XmlNode Export() {
            return Export("Items");
        }

        public XmlNode Export(string pstrNodeName) {
            XmlDocument aNewDoc = new XmlDocument();
            XmlNode Results = aNewDoc.CreateElement(pstrNodeName);
            IDictionaryEnumerator objHashTableKeys = GetEnumerator();
            while (objHashTableKeys.MoveNext()) {
                XmlElement myItem = aNewDoc.CreateElement("Item");
                myItem.SetAttribute("Key", objHashTableKeys.Key.ToString());
                myItem.SetAttribute("Value", objHashTableKeys.Value.ToString());
                Results.AppendChild(myItem);
            }
            return Results;
        }

        public bool Contains(string pstrKey) {
            bool blnReturn = false;
            IDictionaryEnumerator objHashTableKeys = GetEnumerator();
            while (objHashTableKeys.MoveNext()) {
                // Scans every key with a case-sensitive, culture-aware comparison instead of a
                // hashed lookup.
                if ((string.Compare(pstrKey, objHashTableKeys.Key.ToString(), false) == 0)) {
                    blnReturn = true;
                    break;
                }
            }
            return blnReturn;
        }
    }
}
