/*
 * Holds the bar-whisker chart settings (the display mode, whether rectangles are filled and a
 * semicolon-separated list of selected indicator names) as registry values owned by a DPRegister,
 * and saves and loads them through a serializer node. Both constructors run Initialize, which
 * creates the values with their defaults and adds them to Values. Load also reads an older
 * index-based setting and converts it to names.
 */
using System;
using Net.DalbeTor.SOLLETIX.Datapage.HelperLib;

namespace Net.DalbeTor.SOLLETIX.Datapage.ChartsHandler
{
    public class SPCBarWhiskerChartParameters : DPRegister
    {
        #region Public Enums

        public enum Mode
        {
            CapabilityMode,
            WhiskerMode
        }
        #endregion

        #region Private Member Variables

        private RegistryValue<Mode> _regWhiskerType;
        private RegistryValue<Boolean> _regIsFillRectangles;
        private RegistryValueList<String> _regSelectedIndics;
        #endregion

        #region Public Properties

        public RegistryValue<Mode> RegWhiskerType { get { return _regWhiskerType; } }

        public RegistryValue<Boolean> RegIsFillRectangles { get { return _regIsFillRectangles; } }

        public RegistryValueList<String> RegSelectedIndics { get { return _regSelectedIndics; } }

        #endregion

        #region Public Method

        public SPCBarWhiskerChartParameters()
            : base()
        {
            Initialize();
        }

        public SPCBarWhiskerChartParameters(DPRegister owner, String key)
            : base(owner, key)
        {
            Initialize();
        }

        private void Initialize()
        {
            // Defaults: WhiskerMode, filled rectangles, and the listed indicator names.
            Values.Add(_regWhiskerType = new RegistryValue<Mode>(this, "WhiskerType", Mode.WhiskerMode));
            Values.Add(_regIsFillRectangles = new RegistryValue<Boolean>(this, "IsFillRectangles", true));
            Values.Add(_regSelectedIndics = new RegistryValueList<String>(this, "SelectedIndics", "PP%;Pp;Ppk;Cp;Cpk;Nominal;LSL;USL;Mean;Mean Deviation;Range"));
        }

        public override void Save(DPSerializerNode serializerNode)
        {
            // The mode is stored as its underlying integer (CapabilityMode 0, WhiskerMode 1) and
            // cast back to Mode in Load.
            serializerNode.SaveData_Int(_regWhiskerType.Name, (Int32)_regWhiskerType.Value, (Int32)_regWhiskerType.DefaultValue);
            serializerNode.SaveData_Boolean(_regIsFillRectangles.Name, _regIsFillRectangles.Value, _regIsFillRectangles.DefaultValue);
            serializerNode.SaveData_String(_regSelectedIndics.Name, _regSelectedIndics.Value, _regSelectedIndics.DefaultValue);
        }

        public override void Load(DPSerializerNode serializerNode)
        {
            // Any exception ends loading silently; values assigned before the failure keep their
            // new contents.
            try
            {
                _regWhiskerType.Value = (Mode)serializerNode.LoadData_Int(_regWhiskerType.Name, (Int32)_regWhiskerType.DefaultValue);
                _regIsFillRectangles.Value = serializerNode.LoadData_Boolean(_regIsFillRectangles.Name, _regIsFillRectangles.DefaultValue);
                _regSelectedIndics.Value = serializerNode.LoadData_String(_regSelectedIndics.Name, _regSelectedIndics.DefaultValue);

                #region Load the legacy indicator names

                // The legacy SelectedIndexes entry reads as "-1" when absent, which leaves the
                // names loaded above untouched.
                var regSelectedIndexes = new RegistryValueList<Int32>(this, "SelectedIndexes", "-1");
                regSelectedIndexes.Value = serializerNode.LoadData_String("SelectedIndexes", "-1");

                if (regSelectedIndexes.Value != "-1")
                {
                    String value = null;
                    // Each index is converted to its name and joined with ";". Because value
                    // starts as null, the first name gets no separator, so two indexes give "A;B"
                    // for their names A and B.
                    foreach (var t in regSelectedIndexes.ValueList)
                    {
                        if (!String.IsNullOrEmpty(value))
                        {
                            value += ";";
                        }
                        value += DBHandler.DPFunctionGetStatisticValue.IndexToNameString_Lagecy(t);
                    }
                    // When the legacy entry is present, its converted names replace whatever
                    // SelectedIndics was loaded just before.
                    _regSelectedIndics.Value = value;
                }
                #endregion
            }
            catch (Exception) { }
        }
        #endregion
    }
}
