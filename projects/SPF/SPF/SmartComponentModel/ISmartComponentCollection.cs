using System.Collections;

namespace SPF.SmartComponentModel
{
    /// <summary>
    /// A collection of smart components, indexed by position and by name.
    /// </summary>
    public interface ISmartComponentCollection : ICollection
    {
        ISmartComponent this[int index] { get; }
    }
}
