/*
 * Defines the contracts for a named attribute on a smart component, a name-indexed collection of
 * such attributes, and an enumerator that yields them typed. An attribute exposes its owning
 * component, a raw Value with a separate DisplayValue, settable read-only, hidden and back-colour
 * flags, and a SmartAttributeTypes kind. GetEnumeratedList returns a component collection.
 * Attributes can be ordered through IComparable.
 */
using System;
using System.Collections;
using System.Drawing;

namespace SPF.SmartComponentModel
{
    public interface ISmartAttribute : IComparable
    {
        ISmartComponent Parent
        {
            get;
        }

        string Name
        {
            get;
        }

        string DisplayName
        {
            get;
        }

        bool IsReadOnly
        {
            get;
            set;
        }

        bool IsHidden
        {
            get;
            set;
        }

        object Value
        {
            get;
            set;
        }

        string DisplayValue
        {
            get;
            set;
        }

        SmartAttributeTypes Type
        {
            get;
        }

        Color BackColor
        {
            get;
            set;
        }

        ISmartComponentCollection GetEnumeratedList();
    }

    public interface ISmartAttributeCollection : ICollection
    {
        /// <summary>
        /// Hides the untyped ICollection enumerator with one whose Attribute property gives each
        /// item as an ISmartAttribute.
        /// </summary>
        new ISmartAttributeEnumerator GetEnumerator();

        ISmartAttribute this[string pstrName] { get; }

        bool Contains(string pstrName);

        ISmartAttribute SetAttribute(string pstrName);
    }

    public interface ISmartAttributeEnumerator : IEnumerator
    {
        ISmartAttribute Attribute
        {
            get;
        }
    }
}
