/*
 * Holds the settings of a target chart as named, typed RegistryValue entries. Each entry is
 * created with a key and a default and added to the inherited Values collection. Both constructors
 * call Initialize; the one taking an owner and key passes them to DPRegister first. Either way,
 * every instance exposes the same entries. The properties hand out the RegistryValue objects
 * themselves rather than their values.
 */
using Net.DalbeTor.SOLLETIX.Datapage.DBHandler;
using Net.DalbeTor.SOLLETIX.Datapage.HelperLib;

namespace Net.DalbeTor.SOLLETIX.Datapage.ChartsHandler
{
	public class SPCTargetChartParameters : DPRegister
	{
		private RegistryValue<string> _regReferencePlane;
		private RegistryValue<string> _regMajorAxis;
		private RegistryValue<string> _regMinorAxis;
		private RegistryValue<string> _regTraceName;
		private RegistryValue<int> _regNumRings;
		private RegistryValue<int> _regSubgroupSize;
		private RegistryValue<int> _regUnits;
		private RegistryValue<TargetToleranceType> _regToleranceType;
		private RegistryValue<TargetDisplayRange> _regDisplayRange;

		/// <summary>
		/// These arrays are fixed at two and three slots, filled in Initialize under keys with the
		/// slot number appended, such as EllipticalTol0.
		/// </summary>
		private RegistryValue<double>[] _regEllipticalTol = new RegistryValue<double>[2];
		private RegistryValue<string>[] _regTolRecordArray = new RegistryValue<string>[3];

		public RegistryValue<string> RegReferencePlane
		{
			get { return _regReferencePlane; }
		}
		public RegistryValue<string> RegMajorAxis
		{
			get { return _regMajorAxis; }
		}
		public RegistryValue<string> RegMinorAxis
		{
			get { return _regMinorAxis; }
		}
		public RegistryValue<string> RegTraceName
		{
			get { return _regTraceName; }
		}
		public RegistryValue<int> RegNumRings
		{
			get { return _regNumRings; }
		}
		public RegistryValue<int> RegSubgroupSize
		{
			get { return _regSubgroupSize; }
		}
		public RegistryValue<int> RegUnits
		{
			get { return _regUnits; }
		}
		public RegistryValue<TargetToleranceType> RegToleranceType
		{
			get { return _regToleranceType; }
		}
		public RegistryValue<TargetDisplayRange> RegDisplayRange
		{
			get { return _regDisplayRange; }
		}
		/// <summary>
		/// Returns the live array, while Values holds the element objects added in Initialize.
		/// Replacing an element would therefore leave Values holding the old entry.
		/// </summary>
		public RegistryValue<double>[] EllipticalTol
		{
			get { return _regEllipticalTol; }
		}
		public RegistryValue<string>[] TolRecordArray
		{
			get { return _regTolRecordArray; }
		}

		public SPCTargetChartParameters()
		{
			Initialize();
		}
		public SPCTargetChartParameters(DPRegister owner, string key)
			: base(owner, key)
		{
			Initialize();
		}

		/// <summary>
		/// Defaults are plane XY, trace TRANSACTION, subgroup size 3, TruePosition tolerance and
		/// All display range. Rings, units and both elliptical tolerances default to zero, and the
		/// axes and tolerance records to null.
		/// </summary>
		private void Initialize()
		{
			// CHARTPARAMS
			this.Values.Add(_regReferencePlane = new RegistryValue<string>(this, "ReferencePlane", "XY"));
			this.Values.Add(_regMajorAxis = new RegistryValue<string>(this, "MajorAxis", null));
			this.Values.Add(_regMinorAxis = new RegistryValue<string>(this, "MinorAxis", null));
			this.Values.Add(_regTraceName = new RegistryValue<string>(this, "TraceName", "TRANSACTION"));
			this.Values.Add(_regNumRings = new RegistryValue<int>(this, "NumRings", 0));
			this.Values.Add(_regSubgroupSize = new RegistryValue<int>(this, "SubgroupSize", 3));
			this.Values.Add(_regUnits = new RegistryValue<int>(this, "Units", 0));
			this.Values.Add(_regToleranceType = new RegistryValue<TargetToleranceType>(this, "ToleranceType", TargetToleranceType.TruePosition));
			this.Values.Add(_regDisplayRange = new RegistryValue<TargetDisplayRange>(this, "DisplayRange", TargetDisplayRange.All));
			this.Values.Add(_regEllipticalTol[0] = new RegistryValue<double>(this, "EllipticalTol0", 0));
			this.Values.Add(_regEllipticalTol[1] = new RegistryValue<double>(this, "EllipticalTol1", 0));
			this.Values.Add(_regTolRecordArray[0] = new RegistryValue<string>(this, "TolRecordArray0", null));
			this.Values.Add(_regTolRecordArray[1] = new RegistryValue<string>(this, "TolRecordArray1", null));
			this.Values.Add(_regTolRecordArray[2] = new RegistryValue<string>(this, "TolRecordArray2", null));
		}
	}
}
