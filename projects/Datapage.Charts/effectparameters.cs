/*
 * Groups chart settings into three register classes built on DPRegister: six line descriptions for
 * SPC charts, one sort setting for Pareto charts, and X and Y label angles for sixteen chart
 * kinds. Each class has a parameterless constructor and one taking an owner register and a key.
 * Both constructors end in a private Initialize that creates the child objects and adds them to
 * the inherited SubRegisters or Values collection, so every child exists once construction
 * finishes. LineParameters also overrides Save and Load to write and read its six children under
 * fixed string keys. The other two classes add no save or load code of their own.
 */
using System;
using System.Windows.Media;
using Net.DalbeTor.SOLLETIX.Datapage.HelperLib;

namespace Net.DalbeTor.SOLLETIX.Datapage.ChartsHandler
{
	/// <summary>
	/// Holds one SPCLineInfo per line type: data, center, nominal, spec, ctrl and sigma. The six
	/// objects are created in Initialize and exposed through read-only properties, so callers can
	/// change their contents but cannot swap the objects themselves.
	/// </summary>
	public class LineParameters : DPRegister
	{
		/// <summary>
		/// Uses the parameterless base constructor; the children are still created, so the getters
		/// do not return null after construction.
		/// </summary>
		public LineParameters()
		{
			Initialize();
		}

		/// <summary>
		/// Passes owner and key to DPRegister first, then creates the children, so the base part is
		/// set up before Initialize adds to SubRegisters.
		/// </summary>
		public LineParameters( DPRegister owner, string key )
			: base( owner, key )
		{
			Initialize();
		}

		/// <summary>
		/// Each line gets this register as owner, its SPCLineType, a number and a color. The
		/// assignment inside Add both stores the field and registers the same object, so the field
		/// and the SubRegisters entry are one instance. Running this twice would add a second set
		/// of six entries while the fields point only at the newest set.
		/// </summary>
		private void Initialize()
		{
			// The data and center lines are both black and differ only in the number: 0.5 against
			// 1.5.
			SubRegisters.Add(_dataLineInfo = new SPCLineInfo(this, SPCLineType.Data, 0.5, Color.FromRgb( 0, 0, 0 )));
			SubRegisters.Add(_meanLineInfo = new SPCLineInfo(this, SPCLineType.Center, 1.5, Color.FromRgb( 0, 0, 0 )));
			// Nominal is green (0, 131, 0) and spec is red (222, 0, 0); both use 2.0, like the
			// ctrl line below.
			SubRegisters.Add(_nominalLineInfo = new SPCLineInfo(this, SPCLineType.Nominal, 2.0, Color.FromRgb(0, 131, 0)));
			SubRegisters.Add(_specLimitsInfo = new SPCLineInfo(this, SPCLineType.Spec, 2.0, Color.FromRgb(222, 0, 0)));
			SubRegisters.Add(_ctrlLimitsInfo = new SPCLineInfo(this, SPCLineType.Ctrl, 2.0, Color.FromRgb(0, 0, 0)));
			// Sigma is the only orange line (255, 102, 0) and shares 0.5 with the data line.
			SubRegisters.Add(_sigmaLineInfo = new SPCLineInfo( this, SPCLineType.Sigma, 0.5, Color.FromRgb( 255, 102, 0 ) ) );
		}

		/// <summary>
		/// Writes the six children under keys equal to their property names, in a different order
		/// from Initialize. Load reads them back with the same six strings, so a key renamed here
		/// must be renamed there too.
		/// </summary>
		public override void Save(DPSerializerNode serializerNode)
		{
			serializerNode.SaveGlobalObject("NominalLineInfo", NominalLineInfo);
			serializerNode.SaveGlobalObject("DataLineInfo", DataLineInfo);
			serializerNode.SaveGlobalObject("CtrlLimitsInfo", CtrlLimitsInfo);
			serializerNode.SaveGlobalObject("SpecLimitsInfo", SpecLimitsInfo);
			serializerNode.SaveGlobalObject("MeanLineInfo", MeanLineInfo);
			serializerNode.SaveGlobalObject("SigmaLineInfo", SigmaLineInfo);
		}

		/// <summary>
		/// The existing instances are passed in and the fields are never reassigned, so the
		/// properties keep returning the same objects whatever LoadGlobalObject does with them.
		/// </summary>
		public override void Load(DPSerializerNode serializerNode)
		{
			// Any exception is caught and dropped, so the caller sees no error. Reads that already
			// ran stay in effect and the rest of the list is skipped. For example, if reading
			// SpecLimitsInfo throws, MeanLineInfo and SigmaLineInfo are not read by this call.
			try
			{
				serializerNode.LoadGlobalObject("NominalLineInfo", NominalLineInfo);
				serializerNode.LoadGlobalObject("DataLineInfo", DataLineInfo);
				serializerNode.LoadGlobalObject("CtrlLimitsInfo", CtrlLimitsInfo);
				serializerNode.LoadGlobalObject("SpecLimitsInfo", SpecLimitsInfo);
				serializerNode.LoadGlobalObject("MeanLineInfo", MeanLineInfo);
				serializerNode.LoadGlobalObject("SigmaLineInfo", SigmaLineInfo);
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// These getters return the objects made in Initialize, which are also the instances Save
		/// and Load hand to the serializer.
		/// </summary>
		public SPCLineInfo DataLineInfo
		{
			get { return _dataLineInfo; }
		}

		public SPCLineInfo MeanLineInfo
		{
			get { return _meanLineInfo; }
		}

		public SPCLineInfo NominalLineInfo
		{
			get { return _nominalLineInfo; }
		}

		public SPCLineInfo SpecLimitsInfo
		{
			get { return _specLimitsInfo; }
		}

		public SPCLineInfo CtrlLimitsInfo
		{
			get { return _ctrlLimitsInfo; }
		}

		public SPCLineInfo SigmaLineInfo
		{
			get { return _sigmaLineInfo; }
		}

		/// <summary>
		/// Assigned only in Initialize.
		/// </summary>
		private SPCLineInfo _dataLineInfo;
		private SPCLineInfo _meanLineInfo;
		private SPCLineInfo _nominalLineInfo;
		private SPCLineInfo _specLimitsInfo;
		private SPCLineInfo _ctrlLimitsInfo;
		private SPCLineInfo _sigmaLineInfo;
	}

	/// <summary>
	/// Follows the same constructor-then-Initialize pattern as LineParameters. It registers a
	/// single string value instead of child registers and has no Save or Load override.
	/// </summary>
	public class SPCParetoChartParameters : DPRegister
	{
		private RegistryValue<string> _regSortBy;

		public SPCParetoChartParameters()
		{
			Initialize();
		}

		public SPCParetoChartParameters(DPRegister owner, string key)
			: base(owner, key)
		{
			Initialize();
		}

		private void Initialize()
		{
			// The value goes into Values under the name "SortBy", created with "VARIABLE". The
			// field keeps the same object so that RegSortBy can hand it out.
			Values.Add(_regSortBy = new RegistryValue<string>(this, "SortBy", "VARIABLE"));
		}

		/// <summary>
		/// Returns the RegistryValue object itself rather than its string, so callers read and
		/// write through that object's own members.
		/// </summary>
		public RegistryValue<string> RegSortBy
		{
			get { return _regSortBy; }
		}
	}

	/// <summary>
	/// Keeps 32 double values: an X and a Y angle for each of sixteen chart kinds, all added to
	/// Values in Initialize. Each value can be reached two ways, through its public field or
	/// through a property that reads and writes the field's Value. Both routes act on the same
	/// object.
	/// </summary>
	public class SPCLabelAngleParameters : DPRegister
	{
		/// <summary>
		/// Assigned once in Initialize. Each field name is _reg plus the key string it is created
		/// with, and the matching property carries that key string as its name.
		/// </summary>
		public RegistryValue<double> _regXLabelAngel_RunChart;
		public RegistryValue<double> _regYLabelAngel_RunChart;

		public RegistryValue<double> _regXLabelAngel_IndChart;
		public RegistryValue<double> _regYLabelAngel_IndChart;

		public RegistryValue<double> _regXLabelAngel_SubChart;
		public RegistryValue<double> _regYLabelAngel_SubChart;

		public RegistryValue<double> _regXLabelAngel_HistoChart;
		public RegistryValue<double> _regYLabelAngel_HistoChart;

		public RegistryValue<double> _regXLabelAngel_CumProbChart;
		public RegistryValue<double> _regYLabelAngel_CumProbChart;

		public RegistryValue<double> _regXLabelAngel_ATTTestChart;
		public RegistryValue<double> _regYLabelAngel_ATTTestChart;

		public RegistryValue<double> _regXLabelAngel_TargetIndChart;
		public RegistryValue<double> _regYLabelAngel_TargetIndChart;

		public RegistryValue<double> _regXLabelAngel_TargetGroupChart;
		public RegistryValue<double> _regYLabelAngel_TargetGroupChart;

		public RegistryValue<double> _regXLabelAngel_ParetoVarChart;
		public RegistryValue<double> _regYLabelAngel_ParetoVarChart;

		public RegistryValue<double> _regXLabelAngel_Pareto6SChart;
		public RegistryValue<double> _regYLabelAngel_Pareto6SChart;

		public RegistryValue<double> _regXLabelAngel_BarWhiskerChart;
		public RegistryValue<double> _regYLabelAngel_BarWhiskerChart;

		public RegistryValue<double> _regXLabelAngel_ColumnChart;
		public RegistryValue<double> _regYLabelAngel_ColumnChart;

		public RegistryValue<double> _regXLabelAngel_MultiRunChart;
		public RegistryValue<double> _regYLabelAngel_MultiRunChart;

		public RegistryValue<double> _regXLabelAngel_QualifiedRateChart;
		public RegistryValue<double> _regYLabelAngel_QualifiedRateChart;

		public RegistryValue<double> _regXLabelAngel_QualifiedRateIndChart;
		public RegistryValue<double> _regYLabelAngel_QualifiedRateIndChart;

		public RegistryValue<double> _regXLabelAngel_MultiDeviationColumnChart;
		public RegistryValue<double> _regYLabelAngel_MultiDeviationColumnChart;

		/// <summary>
		/// Like the owner-based constructor below, this ends in Initialize, so every field is set
		/// before the constructor returns.
		/// </summary>
		public SPCLabelAngleParameters()
		{
			Initialize();
		}

		public SPCLabelAngleParameters( DPRegister owner, string key )
			: base( owner, key )
		{
			Initialize();
		}

		/// <summary>
		/// Every X angle is created with 0 except six, which use -90: run, Pareto variable, Pareto
		/// 6S, column, multi-run and qualified-rate. Every Y angle is created with 0. Adding a
		/// chart kind needs a field pair, two lines here with keys in the same pattern, and two
		/// properties.
		/// </summary>
		private void Initialize()
		{
		    // The third argument, -90 for X and 0 for Y here, is the value each RegistryValue is
		    // created with.
		    Values.Add(this._regXLabelAngel_RunChart = new RegistryValue<double>(this, "XLabelAngel_RunChart", -90));
			Values.Add(this._regYLabelAngel_RunChart = new RegistryValue<double>(this, "YLabelAngel_RunChart", 0));

			Values.Add( this._regXLabelAngel_IndChart = new RegistryValue<double>( this, "XLabelAngel_IndChart", 0 ) );
			Values.Add( this._regYLabelAngel_IndChart = new RegistryValue<double>( this, "YLabelAngel_IndChart", 0 ) );

			Values.Add( this._regXLabelAngel_SubChart = new RegistryValue<double>( this, "XLabelAngel_SubChart", 0 ) );
			Values.Add( this._regYLabelAngel_SubChart = new RegistryValue<double>( this, "YLabelAngel_SubChart", 0 ) );

			Values.Add( this._regXLabelAngel_HistoChart = new RegistryValue<double>( this, "XLabelAngel_HistoChart", 0 ) );
			Values.Add( this._regYLabelAngel_HistoChart = new RegistryValue<double>( this, "YLabelAngel_HistoChart", 0 ) );

			Values.Add( this._regXLabelAngel_CumProbChart = new RegistryValue<double>( this, "XLabelAngel_CumProbChart", 0 ) );
			Values.Add( this._regYLabelAngel_CumProbChart = new RegistryValue<double>( this, "YLabelAngel_CumProbChart", 0 ) );

			Values.Add( this._regXLabelAngel_ATTTestChart = new RegistryValue<double>( this, "XLabelAngel_ATTTestChart", 0 ) );
			Values.Add( this._regYLabelAngel_ATTTestChart = new RegistryValue<double>( this, "YLabelAngel_ATTTestChart", 0 ) );

			Values.Add( this._regXLabelAngel_TargetIndChart = new RegistryValue<double>( this, "XLabelAngel_TargetIndChart", 0 ) );
			Values.Add( this._regYLabelAngel_TargetIndChart = new RegistryValue<double>( this, "YLabelAngel_TargetIndChart", 0 ) );

			Values.Add( this._regXLabelAngel_TargetGroupChart = new RegistryValue<double>( this, "XLabelAngel_TargetGroupChart", 0 ) );
			Values.Add( this._regYLabelAngel_TargetGroupChart = new RegistryValue<double>( this, "YLabelAngel_TargetGroupChart", 0 ) );

			Values.Add( this._regXLabelAngel_ParetoVarChart = new RegistryValue<double>( this, "XLabelAngel_ParetoVarChart", -90 ) );
			Values.Add( this._regYLabelAngel_ParetoVarChart = new RegistryValue<double>( this, "YLabelAngel_ParetoVarChart", 0 ) );

			Values.Add( this._regXLabelAngel_Pareto6SChart = new RegistryValue<double>( this, "XLabelAngel_Pareto6SChart", -90 ) );
			Values.Add( this._regYLabelAngel_Pareto6SChart = new RegistryValue<double>( this, "YLabelAngel_Pareto6SChart", 0 ) );

			Values.Add( this._regXLabelAngel_BarWhiskerChart = new RegistryValue<double>( this, "XLabelAngel_BarWhiskerChart", 0 ) );
			Values.Add( this._regYLabelAngel_BarWhiskerChart = new RegistryValue<double>( this, "YLabelAngel_BarWhiskerChart", 0 ) );

			Values.Add( this._regXLabelAngel_ColumnChart = new RegistryValue<double>( this, "XLabelAngel_ColumnChart", -90 ) );
			Values.Add( this._regYLabelAngel_ColumnChart = new RegistryValue<double>( this, "YLabelAngel_ColumnChart", 0 ) );

			Values.Add( this._regXLabelAngel_MultiRunChart = new RegistryValue<double>( this, "XLabelAngel_MultiRunChart", -90 ) );
			Values.Add( this._regYLabelAngel_MultiRunChart = new RegistryValue<double>( this, "YLabelAngel_MultiRunChart", 0 ) );

			Values.Add( this._regXLabelAngel_QualifiedRateChart = new RegistryValue<double>( this, "XLabelAngel_QualifiedRateChart", -90 ) );
			Values.Add( this._regYLabelAngel_QualifiedRateChart = new RegistryValue<double>( this, "YLabelAngel_QualifiedRateChart", 0 ) );

			// The qualified-rate ind chart is created with X at 0, while the qualified-rate chart
			// above uses -90.
			Values.Add( this._regXLabelAngel_QualifiedRateIndChart = new RegistryValue<double>( this, "XLabelAngel_QualifiedRateIndChart", 0 ) );
			Values.Add( this._regYLabelAngel_QualifiedRateIndChart = new RegistryValue<double>( this, "YLabelAngel_QualifiedRateIndChart", 0 ) );

			// This is the last pair; Values now holds all 32 angle entries in the order created
			// here.
			Values.Add( this._regXLabelAngel_MultiDeviationColumnChart = new RegistryValue<double>( this, "XLabelAngel_MultiDeviationColumnChart", 0 ) );
			Values.Add( this._regYLabelAngel_MultiDeviationColumnChart = new RegistryValue<double>( this, "YLabelAngel_MultiDeviationColumnChart", 0 ) );
		}

		#region Properties
		/// <summary>
		/// Each property is a pass-through to Value on its field. For example, setting
		/// XLabelAngel_RunChart to 45 sets _regXLabelAngel_RunChart.Value to 45, and code holding
		/// that field sees the same value.
		/// </summary>
		public double XLabelAngel_RunChart
		{
			get{ return _regXLabelAngel_RunChart.Value; }
			set{ _regXLabelAngel_RunChart.Value = value; }
		}

		public double YLabelAngel_RunChart
		{
			get{ return _regYLabelAngel_RunChart.Value; }
			set{ _regYLabelAngel_RunChart.Value = value; }
		}

		public double XLabelAngel_IndChart
		{
			get{ return _regXLabelAngel_IndChart.Value; }
			set{ _regXLabelAngel_IndChart.Value = value; }
		}

		public double YLabelAngel_IndChart
		{
			get{ return _regYLabelAngel_IndChart.Value; }
			set{ _regYLabelAngel_IndChart.Value = value; }
		}

		public double XLabelAngel_SubChart
		{
			get{ return _regXLabelAngel_SubChart.Value; }
			set{ _regXLabelAngel_SubChart.Value = value; }
		}

		public double YLabelAngel_SubChart
		{
			get{ return _regYLabelAngel_SubChart.Value; }
			set{ _regYLabelAngel_SubChart.Value = value; }
		}

		public double XLabelAngel_HistoChart
		{
			get{ return _regXLabelAngel_HistoChart.Value; }
			set{ _regXLabelAngel_HistoChart.Value = value; }
		}

		public double YLabelAngel_HistoChart
		{
			get{ return _regYLabelAngel_HistoChart.Value; }
			set{ _regYLabelAngel_HistoChart.Value = value; }
		}

		public double XLabelAngel_CumProbChart
		{
			get{ return _regXLabelAngel_CumProbChart.Value; }
			set{ _regXLabelAngel_CumProbChart.Value = value; }
		}

		public double YLabelAngel_CumProbChart
		{
			get{ return _regYLabelAngel_CumProbChart.Value; }
			set{ _regYLabelAngel_CumProbChart.Value = value; }
		}

		public double XLabelAngel_ATTTestChart
		{
			get{ return _regXLabelAngel_ATTTestChart.Value; }
			set{ _regXLabelAngel_ATTTestChart.Value = value; }
		}

		public double YLabelAngel_ATTTestChart
		{
			get{ return _regYLabelAngel_ATTTestChart.Value; }
			set{ _regYLabelAngel_ATTTestChart.Value = value; }
		}

		public double XLabelAngel_TargetIndChart
		{
			get{ return _regXLabelAngel_TargetIndChart.Value; }
			set{ _regXLabelAngel_TargetIndChart.Value = value; }
		}

		public double YLabelAngel_TargetIndChart
		{
			get{ return _regYLabelAngel_TargetIndChart.Value; }
			set{ _regYLabelAngel_TargetIndChart.Value = value; }
		}

		public double XLabelAngel_TargetGroupChart
		{
			get{ return _regXLabelAngel_TargetGroupChart.Value; }
			set{ _regXLabelAngel_TargetGroupChart.Value = value; }
		}

		public double YLabelAngel_TargetGroupChart
		{
			get{ return _regYLabelAngel_TargetGroupChart.Value; }
			set{ _regYLabelAngel_TargetGroupChart.Value = value; }
		}

		public double XLabelAngel_ParetoVarChart
		{
			get{ return _regXLabelAngel_ParetoVarChart.Value; }
			set{ _regXLabelAngel_ParetoVarChart.Value = value; }
		}

		public double YLabelAngel_ParetoVarChart
		{
			get{ return _regYLabelAngel_ParetoVarChart.Value; }
			set{ _regYLabelAngel_ParetoVarChart.Value = value; }
		}

		public double XLabelAngel_Pareto6SChart
		{
			get{ return _regXLabelAngel_Pareto6SChart.Value; }
			set{ _regXLabelAngel_Pareto6SChart.Value = value; }
		}

		public double YLabelAngel_Pareto6SChart
		{
			get{ return _regYLabelAngel_Pareto6SChart.Value; }
			set{ _regYLabelAngel_Pareto6SChart.Value = value; }
		}

		public double XLabelAngel_BarWhiskerChart
		{
			get{ return _regXLabelAngel_BarWhiskerChart.Value; }
			set{ _regXLabelAngel_BarWhiskerChart.Value = value; }
		}

		public double YLabelAngel_BarWhiskerChart
		{
			get{ return _regYLabelAngel_BarWhiskerChart.Value; }
			set{ _regYLabelAngel_BarWhiskerChart.Value = value; }
		}

		public double XLabelAngel_ColumnChart
		{
			get{ return _regXLabelAngel_ColumnChart.Value; }
			set{ _regXLabelAngel_ColumnChart.Value = value; }
		}

		public double YLabelAngel_ColumnChart
		{
			get{ return _regYLabelAngel_ColumnChart.Value; }
			set{ _regYLabelAngel_ColumnChart.Value = value; }
		}

		public double XLabelAngel_MultiRunChart
		{
			get{ return _regXLabelAngel_MultiRunChart.Value; }
			set{ _regXLabelAngel_MultiRunChart.Value = value; }
		}

		public double YLabelAngel_MultiRunChart
		{
			get{ return _regYLabelAngel_MultiRunChart.Value; }
			set{ _regYLabelAngel_MultiRunChart.Value = value; }
		}

		public double XLabelAngel_QualifiedRateChart
		{
			get{ return _regXLabelAngel_QualifiedRateChart.Value; }
			set{ _regXLabelAngel_QualifiedRateChart.Value = value; }
		}

		public double YLabelAngel_QualifiedRateChart
		{
			get{ return _regYLabelAngel_QualifiedRateChart.Value; }
			set{ _regYLabelAngel_QualifiedRateChart.Value = value; }
		}

		public double XLabelAngel_QualifiedRateIndChart
		{
			get{ return _regXLabelAngel_QualifiedRateIndChart.Value; }
			set{ _regXLabelAngel_QualifiedRateIndChart.Value = value; }
		}

		public double YLabelAngel_QualifiedRateIndChart
		{
			get{ return _regYLabelAngel_QualifiedRateIndChart.Value; }
			set{ _regYLabelAngel_QualifiedRateIndChart.Value = value; }
		}

		public double XLabelAngel_MultiDeviationColumnChart
		{
			get{ return _regXLabelAngel_MultiDeviationColumnChart.Value; }
			set{ _regXLabelAngel_MultiDeviationColumnChart.Value = value; }
		}

		/// <summary>
		/// The same pass-through for the last chart kind. No property here checks or limits the
		/// angle; the value goes straight to the setter of Value.
		/// </summary>
		public double YLabelAngel_MultiDeviationColumnChart
		{
			get{ return _regYLabelAngel_MultiDeviationColumnChart.Value; }
			set{ _regYLabelAngel_MultiDeviationColumnChart.Value = value; }
		}
		#endregion
	}
}
