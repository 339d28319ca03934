/*
 * Maps string keys to string arrays on top of DictionaryBase. Setting through the indexer adds or
 * replaces an entry, while Add throws on a key that is already present.
 */
using System.Collections;
namespace SPF.Common.Collections {
    public class StringArrayCollection : DictionaryBase {
        public StringArrayCollection() {
        }

        public string[] this[string pstrKey] {
            get {
                return ((string[])(Dictionary[pstrKey]));
            }
            set {
                Dictionary[pstrKey] = value;
            }
        }

        public void Add(string pstrKey, string[] pstrValues) {
            Dictionary.Add(pstrKey, pstrValues);
        }
    }
}
