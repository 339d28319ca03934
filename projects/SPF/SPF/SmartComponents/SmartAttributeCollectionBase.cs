/*
 * Holds the attributes of one smart component in a CollectionBase list and looks them up by
 * position or by exact name. Name lookup scans the list in order and returns the first attribute
 * whose Name matches, or null, and both Contains and SetAttribute rely on it. SetAttribute adds a
 * missing name as a SmartAttributeBase, a plain name and value holder whose other members return
 * fixed defaults. GetEnumerator wraps the list's enumerator so callers can read each item as an
 * ISmartAttribute.
 */
using SPF.SmartComponentModel;
using System;
using System.Collections;
using Microsoft.VisualBasic.CompilerServices;

namespace SPF.SmartComponents
{
    [Serializable()]
    public class SmartAttributeCollectionBase : System.Collections.CollectionBase, ISmartAttributeCollection
    {
        private ISmartComponent mobjParent;
        protected internal SmartAttributeCollectionBase(ISmartComponent pobjParent)
        {
            mobjParent = pobjParent;
        }

        public ISmartComponent Parent
        {
            get { return mobjParent; }
        }

        /// <summary>
        /// Scans linearly with ordinal, case-sensitive string equality, so with duplicate names the
        /// earliest one wins. Each item must be cast to ISmartAttribute because SmartAttributeBase
        /// implements Name explicitly. An item of any other type would throw InvalidCastException
        /// here.
        /// </summary>
        public ISmartAttribute this[string pstrName]
        {
            get
            {
                // Find the attribute matching the name
                ISmartAttributeEnumerator objSmartAttributeEnumerator = this.GetEnumerator();
                while (objSmartAttributeEnumerator.MoveNext())
                {
                    if (((ISmartAttribute)(objSmartAttributeEnumerator.Current)).Name == pstrName)
                    {
                        return (ISmartAttribute)(objSmartAttributeEnumerator.Current);
                    }
                }
                // Not found
                return null;
            }
        }

        /// <summary>
        /// An out-of-range index throws ArgumentOutOfRangeException from the underlying list.
        /// </summary>
        public ISmartAttribute this[int index]
        {
            get { return (ISmartAttribute)List[index]; }
        }

        /// <summary>
        /// True when an attribute of that exact name is in the collection.
        /// </summary>
        public bool Contains(string pstrName)
        {
            return this[pstrName] != null;
        }

        /// <summary>
        /// Returns the named attribute, adding it with a null value first when it is missing.
        /// </summary>
        public ISmartAttribute SetAttribute(string pstrName)
        {
            // Adding through InnerList instead of List skips CollectionBase's OnValidate and
            // OnInsert hooks. The new entry uses the name as its display name and a null value,
            // and the second lookup returns whichever entry now matches, which costs a second
            // scan.
            if (this[pstrName] == null) InnerList.Add(new SmartAttributeBase(pstrName, pstrName, null));
            return this[pstrName];
        }

        /// <summary>
        /// Hides CollectionBase.GetEnumerator for callers typed as this class. The wrapper forwards
        /// MoveNext, Reset and Current unchanged to the base enumerator.
        /// </summary>
        public ISmartAttributeEnumerator GetEnumerator()
        {
            // Wrap the base enumerator in an attribute enumerator
            return new SmartAttributeEnumerator(base.GetEnumerator());
        }

        private class SmartAttributeEnumerator : ISmartAttributeEnumerator
        {
            private System.Collections.IEnumerator mobjEnumerator;

            internal SmartAttributeEnumerator(IEnumerator pobjEnumerator)
            {
                mobjEnumerator = pobjEnumerator;
            }

            public ISmartAttribute Attribute
            {
                get { return (ISmartAttribute)(mobjEnumerator.Current); }
            }

            public object Current
            {
                get { return mobjEnumerator.Current; }
            }

            public bool MoveNext()
            {
                return mobjEnumerator.MoveNext();
            }

            public void Reset()
            {
                mobjEnumerator.Reset();
            }
        }
    }

    [Serializable()]
    public class SmartAttributeBase : ISmartAttribute
    {

        private string mstrName;
        private string mstrDisplayName;
        private object mobjValue;

        public SmartAttributeBase(string pstrName, string pstrDisplayName, object pobjValue)
        {
            // The empty defaults are overwritten at once, so null arguments leave a null name or
            // display name.
            mstrName = "";
            mstrDisplayName = "";
            mstrName = pstrName;
            mstrDisplayName = pstrDisplayName;
            mobjValue = pobjValue;
        }

        string ISmartAttribute.Name
        {
            get { return mstrName; }
        }

        string ISmartAttribute.DisplayName
        {
            get { return mstrDisplayName; }
        }

        public object Value
        {
            get { return mobjValue; }
            set { mobjValue = value; }
        }

        public bool IsReadOnly
        {
            get { return false; }
            set { }
        }

        public SmartAttributeTypes Type
        {
            get { return default(SmartAttributeTypes); }
        }

        public ISmartComponentCollection GetEnumeratedList()
        {
            return null;
        }

        public ISmartComponent Parent
        {
            get { return null; }
        }

        public string DisplayValue
        {
            // Returns null when Value is null. The setter discards its input, as the setters of
            // IsReadOnly, BackColor and IsHidden do.
            get
            {
                if (Value != null)
                {
                    return Value.ToString();
                }
                else
                {
                    return null;
                }
            }
            set { }
        }

        public System.Drawing.Color BackColor
        {
            get { return System.Drawing.Color.White; }
            set { }
        }

        public bool IsHidden
        {
            get { return false; }
            set { }
        }

        /// <summary>
        /// Any sort or comparison that reaches this method throws NotImplementedException.
        /// </summary>
        public int CompareTo(Object obj)
        {
            throw new NotImplementedException("Property comparison not implemented");
        }
    }
}
