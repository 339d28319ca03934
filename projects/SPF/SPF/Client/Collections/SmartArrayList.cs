/*
 * Holds smart components in an ArrayList and adds lookup by name, while the interface's integer
 * indexer reads the same list and casts each element.
 */
using System.Collections;
using SPF.SmartComponentModel;

namespace SPF.Client.Collections
{

    public class SmartArrayList : ArrayList, ISmartComponentCollection
    {

        public ISmartComponent this[string name]
        {
            get
            {
                IEnumerator s = GetEnumerator();
                while (s.MoveNext())
                {
                    // Scans in list order with object Equals and returns the first match, so later
                    // elements with the same name are never reached; any element that is not an
                    // ISmartComponent makes the cast throw.
                    if (Equals(((ISmartComponent)s.Current).Name.Value, name))
                        return (ISmartComponent)s.Current;
                }
                return null;
            }
        }

        ISmartComponent ISmartComponentCollection.this[int index]
        {
            get
            {
                return (ISmartComponent)base[index];
            }
        }
    }
}
