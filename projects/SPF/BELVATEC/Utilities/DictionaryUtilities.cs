/*
 * Returns the key or value at a zero-based position in a non-generic dictionary. It walks the
 * dictionary's Keys or Values enumerator, so the position follows the dictionary's own enumeration
 * order. Each call costs time proportional to the index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;

namespace BELVATEC.Utilities {
    public class DictionaryUtilities {
        static public object GetKeyByIndex(IDictionary pobjDictionary , int pintIndex) {
            int i;
            ICollection lobjCollection;
            IEnumerator lobjEnumerator;

            // Indexes below zero, or at or past Count, return null instead of throwing.
            if ((pintIndex < 0 | pintIndex >= pobjDictionary.Count)) {
                return null;
            }
            else {
                lobjCollection = pobjDictionary.Keys;
                i = -1;
                lobjEnumerator = lobjCollection.GetEnumerator();

                // Starting at -1, the loop calls MoveNext index+1 times. For index 2 it advances
                // three times, leaving Current on the third entry.
                while (i != pintIndex) {
                    lobjEnumerator.MoveNext();
                    i += 1;
                }

                return lobjEnumerator.Current;
            }
        }

        static public object GetValueByIndex(IDictionary pobjDictionary , int pintIndex) {
            int i;
            ICollection lobjCollection;
            IEnumerator lobjEnumerator;

            if ((pintIndex < 0 | pintIndex >= pobjDictionary.Count)) {
                return null;
            }
            else {
                lobjCollection = pobjDictionary.Values;
                i = -1;
                lobjEnumerator = lobjCollection.GetEnumerator();

                while (i != pintIndex) {
                    lobjEnumerator.MoveNext();
                    i += 1;
                }

                return lobjEnumerator.Current;
            }
        }
    }
}
