using System.Collections;

namespace SPF.SmartComponentModel
{
    /// <summary>
    /// A node that exposes attributes and children, and raises events when an attribute's value,
    /// colour or read-only state changes.
    /// </summary>
    public interface ISmartComponent
    {
        event AttributeValueChangedEventHandler AttributeValueChanged;

        delegate void AttributeValueChangedEventHandler(ISmartAttribute value);

        event AttributeBackColorChangedEventHandler AttributeBackColorChanged;

        delegate void AttributeBackColorChangedEventHandler(ISmartAttribute value);

        event AttributeReadOnlyChangedEventHandler AttributeReadOnlyChanged;

        delegate void AttributeReadOnlyChangedEventHandler(ISmartAttribute value);

        ISmartAttribute Type
        {
            get;
        }

        ISmartAttribute Name
        {
            get;
        }

        ISmartAttribute DisplayName
        {
            get;
        }

        ISmartAttribute Description
        {
            get;
        }

        ISmartAttribute Icon
        {
            get;
        }

        bool SupportsAttributes
        {
            get;
        }

        bool SupportsChildren
        {
            get;
        }

        ISmartAttributeCollection Attributes
        {
            get;
        }

        ISmartComponentCollection Children
        {
            get;
        }

        /// <summary>
        /// The overload with pblnCacheOnly lets a caller limit the lookup to cached results.
        /// </summary>
        ISmartComponentCollection GetRelatedSmartComponents(string pstrEdgeDefUID);

        ISmartComponentCollection GetRelatedSmartComponents(string pstrEdgeDefUID, bool pblnCacheOnly);
    }

    /// <summary>
    /// Smart items are in collections, a smart item can be a child of another smart item
    /// Smart items have attributes.
    /// Those attributes can be basic - described as string, date
    /// Those attributes can be enumerated - described as a list of items.
    ///
    /// List of item come in 2 flavour:
    /// links away from items, the links can have attributes e.g. User is a System Owner of Application, or component is uses by application.
    /// user reference info, or pr reference ingo, e.g. Pales Review RemoteSchema, or owning user.
    /// </summary>
    /// <remarks></remarks>
    public interface ISmartControl
    {
        event UnexpectedErrorEventHandler UnexpectedError;

        delegate void UnexpectedErrorEventHandler(object sender, ExceptionEventArgs e);

        ISmartControlItemCollection SmartControlItems
        {
            get;
        }
    }

    /// <summary>
    /// Typed indexer over IList. Add wraps a component in a control item.
    /// </summary>
    public interface ISmartControlItemCollection : ICollection, IList
    {
        void AddRange(ISmartComponentCollection items);

        ISmartControlItem Add(ISmartComponent item);

        ISmartComponentCollection GetSmartComponents();

        new ISmartControlItem this[int index]
        {
            get;
        }
    }

    public interface ISmartControlItem
    {
        ISmartComponent SmartComponent
        {
            get;
        }
    }
}
