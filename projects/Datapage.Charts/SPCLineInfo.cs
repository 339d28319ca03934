/*
 * Holds the registry-backed thickness and colour settings for one kind of chart line, registered
 * under the name of its SPCLineType. It saves and loads that kind alongside the values the base
 * register handles.
 */
using System;
using System.Windows.Media;
using Net.DalbeTor.SOLLETIX.Datapage.HelperLib;

namespace Net.DalbeTor.SOLLETIX.Datapage.ChartsHandler
{
    public class SPCLineInfo : DPRegister
    {
        private SPCLineType _type;

        private RegistryValue<double> _regThickness;
        private RegistryValue<Color> _regColor;

        /// <summary>
        /// The given thickness and colour become the registry defaults; both values are added to
        /// Values so the base Save and Load handle them.
        /// </summary>
        public SPCLineInfo(DPRegister owner, SPCLineType type, double defaultThickness, Color defaultColor)
            : base(owner, type.ToString())
        {
            _type = type;
            this.Values.Add(_regThickness = new RegistryValue<double>(this, "Thickness", defaultThickness));
            this.Values.Add(_regColor = new RegistryValue<Color>(this, "Color", defaultColor));
        }

        public override void Save(DPSerializerNode serializerNode)
        {
            serializerNode.SaveData_String("Type", _type.ToString(), SPCLineType.Nominal.ToString());
            base.Save(serializerNode);
        }

        public override void Load(DPSerializerNode serializerNode)
        {
            // Falls back to Nominal when no Type is stored; Enum.Parse throws if the stored text
            // is not an SPCLineType name.
            _type = (SPCLineType)Enum.Parse(typeof(SPCLineType), serializerNode.LoadData_String("Type", SPCLineType.Nominal.ToString()));
            base.Load(serializerNode);
        }

        public RegistryValue<double> RegThickness
        {
            get
            {
                return _regThickness;
            }
        }

        public RegistryValue<Color> RegColor
        {
            get
            {
                return _regColor;
            }
        }

        public SPCLineType Type
        {
            get
            {
                return _type;
            }
        }

        /// <summary>
        /// The line type name followed by a colon, for example "Nominal:".
        /// </summary>
        public string BindingName
        {
            get
            {
                return _type.ToString() + ":";
            }
        }
    }
}
