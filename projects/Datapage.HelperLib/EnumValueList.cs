using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization.Json;
using System.Windows;
using ICSharpCode.SharpZipLib.Zip;
using System.Printing;
using System.Windows.Controls;

namespace Net.DalbeTor.SOLLETIX.Datapage.HelperLib
{
    #region EnumValueList

    /// <summary>
    /// EnumValueList is an observablecollection of all values in the Enum it receives.
    /// </summary>
    /// <typeparam name="TEnumType"></typeparam>
    public class EnumValueList<TEnumType> : ObservableCollection<TEnumType>
    {
        /// <summary>
        /// Class constructor
        /// </summary>
        public EnumValueList()
        {
            // Throws ArgumentException when TEnumType is not an enum type.
            foreach(object type in Enum.GetValues(typeof(TEnumType)))
                Add((TEnumType)type);
        }
    }
    #endregion

    /// <summary>
    /// Being a closed, non-generic type, it can be created directly in XAML, for example as a
    /// resource listing every DatumDefineType value.
    /// </summary>
    public class DatumDefineTypeValueList : EnumValueList<DatumDefineType>
    {

    }
}
