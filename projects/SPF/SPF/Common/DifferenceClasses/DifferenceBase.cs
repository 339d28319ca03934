/*
 * Supplies the shared ISmartComponent surface for difference entries. Every value lives as a named
 * attribute in a SmartAttributeCollection that the instance owns, and the typed properties read
 * and write those attributes. Writes go through SetAttribute, which adds the attribute when the
 * collection's indexer finds none. Subclasses supply the child collection and decide whether
 * children are supported.
 */
using System;
using System.Collections.Generic;
using SPF.SmartComponents;
using SPF.SmartComponentModel;

namespace SPF.Common.DifferenceClasses {
    public abstract class DifferenceBase : ISmartComponent {
        private SmartAttributeCollection mcolAttributes;
        public event ISmartComponent.AttributeBackColorChangedEventHandler AttributeBackColorChanged;
        public event ISmartComponent.AttributeReadOnlyChangedEventHandler AttributeReadOnlyChanged;
        public event ISmartComponent.AttributeValueChangedEventHandler AttributeValueChanged;
        public DifferenceBase() {
            mcolAttributes = new SmartAttributeCollection(this);
        }

        public string DefUID {
            get {
                return Convert.ToString(mcolAttributes["DefUID"].Value);
            }
            set {
                mcolAttributes.SetAttribute("DefUID").Value = value;
            }
        }

        public DifferenceState State {
            get {
                // State is stored as the boxed enum value. Convert.ToInt32 turns it into its
                // underlying integer before it is cast back, so a stored DifferenceState.Deleted
                // reads back as Deleted.
                return ((DifferenceState)(Convert.ToInt32(mcolAttributes["State"].Value)));
            }
            set {
                mcolAttributes.SetAttribute("State").Value = value;
            }
        }
        public ISmartAttributeCollection Attributes => mcolAttributes;
        public ISmartAttribute Description => mcolAttributes["Description"];
        public ISmartAttribute DisplayName => mcolAttributes["DisplayName"];
        public ISmartAttribute Icon => mcolAttributes["Icon"];
        public ISmartAttribute Name => mcolAttributes["Name"];
        public ISmartAttribute Type {
            get {
                return null;
            }
        }
        public bool SupportsAttributes => true;

        public abstract ISmartComponentCollection Children {
            get;
        }
        public abstract bool SupportsChildren {
            get;
        }
        public ISmartComponentCollection GetRelatedSmartComponents(string pstrEdgeDefUID) {
            return null;
        }
        public ISmartComponentCollection GetRelatedSmartComponents(string pstrEdgeDefUID, bool pblnCacheOnly) {
            return null;
        }
    }
    [System.Serializable()]
    public class SmartAttributeCollection : SmartAttributeCollectionBase {
        public SmartAttributeCollection(ISmartComponent pobjParent)
            : base(pobjParent) { }
        public bool Contains(string pstrName) {
            foreach (ISmartAttribute objAttribute in List) {
                if (string.Compare(objAttribute.Name, pstrName, false) == 0) return true;
            }
            return false;
        }
        public ISmartAttribute SetAttribute(string pstrName) {
            // Passes the name as both of the first two arguments and null as the third. The lookup
            // depends on the inherited indexer, while Contains above compares names
            // case-sensitively.
            if (this[pstrName] == null) InnerList.Add(new SmartAttributeBase(pstrName, pstrName, null));
            return this[pstrName];
        }
    }
}
