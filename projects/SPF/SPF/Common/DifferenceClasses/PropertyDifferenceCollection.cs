/*
 * Holds PropertyDifference entries, optionally tied to a parent InterfaceDifference, and exposes
 * them through ISmartComponentCollection by position or by property definition UID. The Add
 * overloads build a PropertyDifference from a state, a property definition UID and old and new
 * values, append it, and return it to the caller.
 */
using System.Collections.Generic;

using SPF.SmartComponentModel;

namespace SPF.Common.DifferenceClasses
{
    public class PropertyDifferenceCollection : List<PropertyDifference>, ISmartComponentCollection
    {
        /// <summary>
        /// Set only by the parameterised constructor; the parameterless one leaves it null, so
        /// ParentInterface then returns null.
        /// </summary>
        InterfaceDifference mobjParentInterface;

        public PropertyDifferenceCollection() : base()
        {

        }

        public PropertyDifferenceCollection(InterfaceDifference pobjParentInterfaceDifference)
        {
            mobjParentInterface = pobjParentInterfaceDifference;
        }







        public InterfaceDifference ParentInterface
        {
            get { return mobjParentInterface; }

        }


        public ISmartComponent this[int index]   // Indexer declaration
        {
            get { return base[index]; }
        }

        /// <summary>
        /// Linear scan in list order that returns the first entry whose PropertyDefinitionUID
        /// matches exactly, or null when none does. With duplicate UIDs, every match after the
        /// first is unreachable here.
        /// </summary>
        public ISmartComponent this[string pstrPropertyDefinitionUID]   // Indexer declaration
        {
            get
            {
                foreach (PropertyDifference objItem in this)
                {
                    if (objItem.PropertyDefinitionUID == pstrPropertyDefinitionUID)
                        return objItem;
                }

                return null;
            }
        }





        public new void Add(PropertyDifference value)
        {
            base.Add(value);
        }





        public PropertyDifference Add(DifferenceState pobjState, string pstrPropertyDefinitionUID, string pstrValue)
        {
            return this.Add(pobjState, pstrPropertyDefinitionUID, pstrValue, null);
        }

        public PropertyDifference Add(DifferenceState pobjState, string pstrPropertyDefinitionUID, string pstrValue, string pstrNewValue)
        {
            PropertyDifference objPropertyDifference = new PropertyDifference(pobjState, pstrPropertyDefinitionUID, pstrValue, pstrNewValue);
            this.Add(objPropertyDifference);
            return objPropertyDifference;
        }



    }







}
