/*
 * Keys InterfaceDifference entries by their interface definition UID and exposes them as an
 * ISmartComponentCollection, by position and by UID.
 */
using System.Collections.Generic;
using SPF.SmartComponentModel;

namespace SPF.Common.DifferenceClasses {
    public class InterfaceDifferenceCollection : Dictionary<string, InterfaceDifference>, ISmartComponentCollection {
        private ObjectDifference mobjParentObject;
        public InterfaceDifferenceCollection() { }

        public InterfaceDifferenceCollection(ObjectDifference pobjParentObject) {
            mobjParentObject = pobjParentObject;
        }

        public ObjectDifference ParentObject => mobjParentObject;

        public ISmartComponent this[int index] {
            get {
                // Positional access copies the keys into an array and follows the dictionary's
                // enumeration order, which is not guaranteed to be insertion order.
                string[] aKeys = new string[Keys.Count+1];
                Keys.CopyTo(aKeys, 0);
                return base[aKeys[index]]; 
            }
        }

        /// <summary>
        /// Hides the dictionary indexer with a linear scan over the values, so an unknown UID gives
        /// null instead of a KeyNotFoundException.
        /// </summary>
        public new InterfaceDifference this[string pstrInterfaceDefUID] {
            get {
                foreach (InterfaceDifference aIntDiff in this.Values) {
                    if (string.Compare(aIntDiff.InterfaceDefinitionUID, pstrInterfaceDefUID, false) == 0) return aIntDiff;
                }
                return null;
            }
        }
        public void Add(InterfaceDifference pobjInterface) {
            // A UID already in the collection makes Add throw an ArgumentException.
            Add(pobjInterface.InterfaceDefinitionUID, pobjInterface);
        }
        public InterfaceDifference Add(DifferenceState pobjState, string pstrInterfaceDefinitionUID) {
            InterfaceDifference aInterface = new InterfaceDifference(pobjState, pstrInterfaceDefinitionUID);
            Add(aInterface);
            return aInterface;
        }
    }
}
