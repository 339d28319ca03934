// Small types of the helper library that its files use but that were not shipped with them.
using System;
using System.Windows.Media;

namespace Net.DalbeTor.SOLLETIX.Datapage.HelperLib
{
    /// <summary>Keeps the marked type's names as they are when the assembly is obfuscated.</summary>
    [AttributeUsage(AttributeTargets.All, Inherited = false)]
    public sealed class DoNotObfuscateAttribute : Attribute { }

    /// <summary>Length unit of the displayed values.</summary>
    public enum Units
    {
        Millimeter = 0,
        Inch = 1
    }

    /// <summary>Kinds of text (Excel) report.</summary>
    public enum TextReportTypes
    {
        None = 0,
        DataReport
    }

    /// <summary>A named colour of the colour picker.</summary>
    public class ColorItem
    {
        public ColorItem(string name, SolidColorBrush brush)
        {
            Name = name;
            Brush = brush;
        }

        public string Name { get; set; }
        public SolidColorBrush Brush { get; set; }
    }

    /// <summary>What a dialog page returns to its caller through PageFunction.</summary>
    public class DialogData
    {
        public DialogData(bool? result)
        {
            Result = result;
        }

        public bool? Result { get; set; }
    }
}

namespace Net.DalbeTor.SOLLETIX.Datapage.Models.Lib
{
    /// <summary>Dimension types of the CAD/measurement model.</summary>
    public enum VCDimensionType { }

    /// <summary>Field definitions of the measurement model.</summary>
    public enum FieldDefineType { }
}
