/*
 * Declares the contracts that controls and data objects implement: undo and redo of child edits,
 * brush choice per item, property copying, command lists, XML column settings, label swaps,
 * mirroring, registry-backed values, visibility, selection and text styling. None has a body.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.Xml.Linq;

namespace Net.DalbeTor.SOLLETIX.Datapage.HelperLib
{
    public interface IChildrenUndoReoControl
    {
        void ChildUndo();
        void ChildRedo();
        bool IsSetUndoList { get; set; }
    }

    public interface IColorSelector
    {
        Brush SelectBrush(object item, int index);
    }

    public interface IControlPropertyChanged
    {
        void CopyProperty(IControlPropertyChanged origControl);
    }

    public interface IDPCommandObject
    {
        List<DPCommand> GetCommands(GetPositionDelegate getPosition);
    }

    public interface IImportDataClass
    {
        void SaveProperties(XElement columnEle);
        void LoadProperties(XElement columnEle);
    }

    public interface ILabel
    {
        void ChangeLabel(string newLabelFileName);
        void ResetLeaderLine();
    }

    public interface IMirrorableObject
    {
        MirrorTypes MirrorType { get; }
        /// <summary>
        /// Takes both a label mode and a CAD mode; MirrorType tells which of them applies to the
        /// object.
        /// </summary>
        void Mirror(DPSerializerNode serializerNode, LabelMirrorModes labelMirrorMode, CADMirrorModes cadMirrorMode);
    }

    /// <summary>
    /// Inherits ISerializableObject, so an implementer provides both the parameterless Save and
    /// Load and the overloads that take a DPSerializerNode.
    /// </summary>
    public interface IRegistryValue : ISerializableObject
    {
        void Save();
        void Load();
        void Default();
        void Submit();
        void Cancel();
        void CopyFrom(IRegistryValue refValue);
        string Name { get; }
        object IValue { get; set; }
        object IBindingValue { get; set; }
        object IDefaultValue { get; }
        bool IsValueChanged { get; }
    }

    public interface IReportControlVisibilityChanged
    {
        void SetVisible();
        void SetHidden();
    }

    public interface ISelectable
    {
        bool IsSelected { get; set; }
    }

    public interface ITextObj
    {
        void ChangeFont(FontFamily family, Brush foreground, double size, FontStyle style, FontWeight weight, TextDecorationCollection decorration);
        void ChangeBackground(Color color);
        void ChangeShape(ShapeTextBox shape);
    }
}
