/*
 * Keeps the chart-wide settings as one node in a register tree, holding three child registers
 * (lines, colour, font) and two typed values. Initialize builds the children and values, and both
 * Save and Load rely on them already existing. Save writes each child by reference, then the
 * header mode as text and the column width as a double. Load reads them back in the same order.
 */
using System;

using Net.DalbeTor.SOLLETIX.Datapage.HelperLib;

namespace Net.DalbeTor.SOLLETIX.Datapage.ChartsHandler
{
    public class ChartGlobalParameters : DPRegister
    {
        private RegistryValue<ChartHeaderMode> _regHeaderMode;
        private RegistryValue<double> _regMaxColumnWidth;

        public LineParameters LineParams { get; set; }
        public ColorParameters ColorParams { get; set; }
        public FontParameters FontParams { get; set; }

        public RegistryValue<ChartHeaderMode> RegHeaderMode 
        { get { return _regHeaderMode; } }

        public RegistryValue<double> RegMaxColumnWidth 
        { get { return _regMaxColumnWidth; } }

        private static ChartGlobalParameters _current;
        /// <summary>
        /// Creates the shared instance on first access, under ChartReportRegisterRoot.Current with
        /// key "Global", and returns that same instance afterwards.
        /// </summary>
        public static ChartGlobalParameters Current
        {
            get
            {
                if (_current == null)
                {
                    _current = new ChartGlobalParameters();
                }
                return _current;
            }
        }

        public ChartGlobalParameters() : base(ChartReportRegisterRoot.Current, "Global") 
        {
            Initialize();
        }

        /// <summary>
        /// Lets the same settings be nested under any other owner register and key.
        /// </summary>
        public ChartGlobalParameters(DPRegister owner, string key) : base(owner, key) 
        {
            Initialize();
        }

        private void Initialize()
        {
            SubRegisters.Add(LineParams = new LineParameters(this, "Lines"));
            SubRegisters.Add(ColorParams = new ColorParameters(this, "Color"));
            SubRegisters.Add(FontParams = new FontParameters(this, "Font"));

            // Defaults are ChartHeaderMode.AUTO and 0.2, used whenever the stored data lacks an
            // entry.
            Values.Add(_regHeaderMode = new RegistryValue<ChartHeaderMode>(this, "HeaderMode", ChartHeaderMode.AUTO));
            Values.Add(_regMaxColumnWidth = new RegistryValue<double>(this, "MaxColumnWidth", 0.2));
        }

        public override void Save(DPSerializerNode serializerNode)
        {
            serializerNode.SaveObjectReference("LineParams", LineParams);
            serializerNode.SaveObjectReference("ColorParams", ColorParams);
            serializerNode.SaveObjectReference("FontParams", FontParams);
            // The enum is stored by its name, so Load can rebuild it with Enum.Parse.
            serializerNode.SaveData_String(_regHeaderMode.Name, _regHeaderMode.Value.ToString(), _regHeaderMode.DefaultValue.ToString() );
            serializerNode.SaveData_Double(_regMaxColumnWidth.Name, _regMaxColumnWidth.Value, _regMaxColumnWidth.DefaultValue);
        }

        public override void Load(DPSerializerNode serializerNode)
        {
            try
            {
                serializerNode.LoadObjectReference("LineParams", LineParams);
                serializerNode.LoadObjectReference("ColorParams", ColorParams);
                serializerNode.LoadObjectReference("FontParams", FontParams);
                // Enum.Parse throws on an unknown name. The catch below then skips the column
                // width, which keeps its earlier value, while steps already done stay applied.
                _regHeaderMode.Value = (ChartHeaderMode)Enum.Parse(typeof(ChartHeaderMode), serializerNode.LoadData_String(_regHeaderMode.Name, _regHeaderMode.DefaultValue.ToString()));
                _regMaxColumnWidth.Value = serializerNode.LoadData_Double(_regMaxColumnWidth.Name, _regMaxColumnWidth.DefaultValue);
            }
            catch (Exception)
            {

            }
        }
        
    }
}
