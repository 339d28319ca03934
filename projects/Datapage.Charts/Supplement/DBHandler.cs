// The Datapage data model (namespace DBHandler) and chart settings that the chart handlers use:
// parts, their variables (features), transactions (measured parts) and their readings.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using Net.DalbeTor.SOLLETIX.Datapage.HelperLib;

namespace Net.DalbeTor.SOLLETIX.Datapage.DBHandler
{
    public enum SPCDistType
    {
        None = 0,
        Normal,
        LogNormal,
        Weibull,
        Weibull_3,
        Gamma,
        Exponential,
        Rayleigh,
        HalfNormal,
        Binomial,
        Lognormal = LogNormal
    }

    /// <summary>A measured part type with its variables, variable sets and measurements.</summary>
    public class Part
    {
        public long SID { get; set; }
        public string Part_Name { get; set; }
        public List<Variable> Variables { get; } = new List<Variable>();
        public List<VariableSet> VariableSets { get; } = new List<VariableSet>();
        public List<Transaction> Transactions { get; } = new List<Transaction>();
        /// <summary>The traces defined for the part as a whole.</summary>
        public List<Part_Trace_Name> Part_Trace_Names { get; } = new List<Part_Trace_Name>();
    }

    public class Part_Trace_Name
    {
        public string Trace_Name { get; set; }
    }

    /// <summary>The part and feature a variable belongs to.</summary>
    public class Part_Dim_Feat
    {
        public Part Part { get; set; }
    }

    /// <summary>A named group of variables of one part.</summary>
    public class VariableSet
    {
        public string VariableSet_Name { get; set; }
        public List<Variable> DimensionFeatureVariables { get; } = new List<Variable>();
    }

    /// <summary>
    /// One measured characteristic. Nominal is absolute; UpperTolerance/LowerTolerance are
    /// deviations from it (the lower one normally negative); USL/LSL are the absolute limits.
    /// </summary>
    public class Variable
    {
        public string Variable_Name { get; set; }
        public string Feature_Name { get; set; }
        public string Dimemsion_Name { get; set; }
        public string ReferenceName { get; set; }
        public double? Nominal { get; set; }
        public double? UpperTolerance { get; set; }
        public double? LowerTolerance { get; set; }
        public SPCDistType DistributionType { get; set; } = SPCDistType.Normal;
        public Variable ParentVar { get; set; }
        public Part_Dim_Feat Part_Dim_Feat { get; set; }
        /// <summary>The stored control limits, general and per CNC (trace value).</summary>
        public Variable_Statistic Variable_Statistic { get; set; }
        public List<Variable_Statistic> Variable_Statistics { get; } = new List<Variable_Statistic>();
        public Vector3D FeatureVector { get; set; }
        /// <summary>The measured values (hits) of a profile variable.</summary>
        public List<double> HitTValues { get; } = new List<double>();

        public double? USL { get { return Nominal + UpperTolerance; } }
        public double? LSL { get { return Nominal + LowerTolerance; } }

        public string Feature_Variable_Name { get { return Join(Feature_Name, Variable_Name); } }
        public string Dimension_Variable_Name { get { return Join(Dimemsion_Name, Variable_Name); } }
        public string Dim_Feature_Name { get { return Dimemsion_Name ?? Feature_Name; } }
        public string Dim_Feature_Variable_Name { get { return Join(Dim_Feature_Name, Variable_Name); } }
        /// <summary>The "_Full" names add the reference feature the variable is measured against.</summary>
        public string Feature_Name_Full { get { return Full(Feature_Name); } }
        public string Dimemsion_Name_Full { get { return Full(Dimemsion_Name); } }
        public string Feature_Variable_Name_Full { get { return Full(Feature_Variable_Name); } }
        public string Dimension_Variable_Name_Full { get { return Full(Dimension_Variable_Name); } }
        public string Dim_Feature_Variable_Name_Full { get { return Full(Dim_Feature_Variable_Name); } }

        private static string Join(string owner, string name)
        {
            return string.IsNullOrEmpty(owner) ? name : owner + "." + name;
        }

        private string Full(string name)
        {
            return string.IsNullOrEmpty(ReferenceName) ? name : name + " (" + ReferenceName + ")";
        }

        /// <summary>Only one of the two limits is given.</summary>
        public bool IsOneSideSpecLimits()
        {
            return (UpperTolerance == null) != (LowerTolerance == null);
        }

        /// <summary>
        /// Whether the value lies outside the tolerance band scaled by percent (1.0 = the band
        /// itself). A missing value or a variable without nominal is not out.
        /// </summary>
        public bool IsOutOfTolPercent(double? value, double percent)
        {
            if (value == null || Nominal == null) return false;
            double deviation = value.Value - Nominal.Value;
            if (UpperTolerance != null && deviation > UpperTolerance.Value * percent) return true;
            if (LowerTolerance != null && deviation < LowerTolerance.Value * percent) return true;
            return false;
        }

        /// <summary>How many of the transactions have a reading of this variable out of tolerance.</summary>
        public int GetNogoodCount(IEnumerable<Transaction> transactions)
        {
            return transactions.Select(t => t.GetTransactionData(this)).Count(td => td != null && IsOutOfTolPercent(td.Data_Value, 1.0));
        }

        /// <summary>The deviations from nominal of this variable's profile points (its child variables) in the transaction.</summary>
        public IEnumerable<double> GetProfilePointsDev(Transaction transaction)
        {
            if (transaction == null) return Enumerable.Empty<double>();
            return transaction.Transaction_Datas
                .Where(td => td.Variable != null && td.Variable.ParentVar == this && td.Data_Value != null)
                .Select(td => td.Data_Value.Value - (td.Variable.Nominal ?? 0));
        }

        /// <summary>The stored statistics for the given CNC (trace value), or null.</summary>
        public Variable_Statistic GetVarStat(string traceValue)
        {
            return Variable_Statistics.FirstOrDefault(s => s.Trace_Value == traceValue);
        }

        public Vector3D GetFeatureVector3D()
        {
            return FeatureVector;
        }

        public List<Variable> ToList()
        {
            return new List<Variable> { this };
        }
    }

    /// <summary>Stored control limits of a variable: individual (I..) and subgroup (S..) charts.</summary>
    public class Variable_Statistic
    {
        public string Trace_Value { get; set; }
        public double? IXUCL { get; set; }
        public double? IXLCL { get; set; }
        public double? IXCL { get; set; }
        public double? IRUCL { get; set; }
        public double? IRLCL { get; set; }
        public double? IRCL { get; set; }
        public double? SXUCL { get; set; }
        public double? SXLCL { get; set; }
        public double? SXCL { get; set; }
        public double? SRUCL { get; set; }
        public double? SRLCL { get; set; }
    }

    /// <summary>A direction of the data model.</summary>
    public class Vector3D
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }

        public bool IsZero()
        {
            return X == 0 && Y == 0 && Z == 0;
        }

        public System.Windows.Media.Media3D.Vector3D Convert()
        {
            return new System.Windows.Media.Media3D.Vector3D(X, Y, Z);
        }
    }

    /// <summary>A trace (named attribute such as serial number or CNC) of a transaction.</summary>
    public class Trace_Value
    {
        public string Trace_Name { get; set; }
        public string Trace_Value1 { get; set; }
    }

    /// <summary>One measurement of a part: its readings and traces.</summary>
    public class Transaction
    {
        public string Transaction_Name { get; set; }
        public DateTime MeasuringTime { get; set; }
        public DateTime? Transaction_Date { get; set; }
        public int SubGroupNo { get; set; }
        public List<Transaction_Data> Transaction_Datas { get; } = new List<Transaction_Data>();
        public List<Trace_Value> Trace_Values { get; } = new List<Trace_Value>();

        public string DisplayName
        {
            get { return string.IsNullOrEmpty(Transaction_Name) ? MeasuringTime.ToString(CultureInfo.CurrentCulture) : Transaction_Name; }
        }

        /// <summary>Adds a reading of the variable and links it to this transaction.</summary>
        public Transaction_Data AddData(Variable variable, double? value)
        {
            Transaction_Data td = new Transaction_Data { Transaction = this, Variable = variable, Data_Value = value };
            Transaction_Datas.Add(td);
            return td;
        }

        public Transaction_Data GetTransactionData(Variable variable)
        {
            return Transaction_Datas.FirstOrDefault(td => td.Variable == variable);
        }

        public Trace_Value GetTraceValue(string traceName, bool ignoreCase = false)
        {
            return Trace_Values.FirstOrDefault(t => string.Compare(t.Trace_Name, traceName, ignoreCase) == 0);
        }

        public string GetTraceValue_Value(string traceName, bool ignoreCase = false)
        {
            Trace_Value tv = GetTraceValue(traceName, ignoreCase);
            return tv == null ? null : tv.Trace_Value1;
        }
    }

    /// <summary>An assignable cause noted on a reading.</summary>
    public class Cause
    {
        public string Text { get; set; }
    }

    /// <summary>One reading: the value of a variable in a transaction.</summary>
    public class Transaction_Data
    {
        public enum OutlierType
        {
            NON_OUTLIER = 0,
            OUTLIER_MILD,
            OUTLIER_SEVERE,
            Outlier = OUTLIER_MILD,
            FarOutlier = OUTLIER_SEVERE
        }

        public Transaction Transaction { get; set; }
        public Variable Variable { get; set; }
        public double? Data_Value { get; set; }
        /// <summary>Left out of the statistics.</summary>
        public bool Exclude { get; set; }
        public OutlierType Outlier { get; set; }
        public bool IsTestPassed { get; set; } = true;
        /// <summary>The control rules the reading failed.</summary>
        public List<string> TestDetails { get; } = new List<string>();
        public Cause Cause1 { get; set; }

        /// <summary>Deviation from nominal.</summary>
        public double? DeviationEx
        {
            get { return Variable == null ? null : Data_Value - Variable.Nominal; }
        }

        /// <summary>The deviation in percent of the tolerance on its side.</summary>
        public double? PercentOfTol
        {
            get
            {
                double? dev = DeviationEx;
                if (dev == null) return null;
                double? tol = dev >= 0 ? Variable.UpperTolerance : Variable.LowerTolerance;
                if (tol == null || tol == 0) return null;
                return Math.Abs(dev.Value / tol.Value) * 100.0 * Math.Sign(dev.Value);
            }
        }
    }

    /// <summary>Named results (statistics) of a chart, kept in insertion order.</summary>
    public class DPKeyValues
    {
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        /// <summary>The names, in the order they were first set.</summary>
        public List<string> Items { get; } = new List<string>();

        public void SetValue(string name, object value)
        {
            if (!_values.ContainsKey(name)) Items.Add(name);
            _values[name] = value;
        }

        public object GetValue(string name)
        {
            object value;
            return _values.TryGetValue(name, out value) ? value : null;
        }

        public double GetDoubleValue(string name, double defaultValue = double.NaN)
        {
            object value = GetValue(name);
            return value == null ? defaultValue : System.Convert.ToDouble(value, CultureInfo.InvariantCulture);
        }

        public bool GetBoolValue(string name, bool defaultValue)
        {
            object value = GetValue(name);
            return value is bool ? (bool)value : defaultValue;
        }

        /// <summary>The value as display text: numbers with the system's decimals.</summary>
        public string GetValueFormatString(string name)
        {
            object value = GetValue(name);
            if (value is double) return DPApplication.GetValueString((double)value);
            return value == null ? string.Empty : value.ToString();
        }
    }

    /// <summary>The statistics a chart can list, by their index in the settings.</summary>
    public static class DPFunctionGetStatisticValue
    {
        private static readonly string[] Names =
        {
            "Samples", "Samples In Spec", "Samples Out Spec", "Actual Low", "Actual High", "Low Deviation",
            "High Deviation", "Range", "Mean", "% Out Spec", "Mean Deviation", "Median", "25th Quartile",
            "75th Quartile", "Sigma", "3 Sigma", "6 Sigma", "Est High", "Est Low", "Pp", "Ppk", "PP%", "Pr",
            "Nominal", "LSL", "USL", "Upper Tol", "Lower Tol", "In Control", "Cp", "Cpk", "Cr", "PC%",
            "XLCL", "XUCL", "XCL", "RLCL", "RCL", "RUCL", "SigmaEst", "% Est Out Spec", "Skewness", "Kurtosis",
            "Cg", "Cgk"
        };

        public static string IndexToNameString_Lagecy(int index)
        {
            return index >= 0 && index < Names.Length ? Names[index] : string.Empty;
        }
    }

    /// <summary>
    /// A register whose values belong to the open Datapage database; it listens (weakly) to the
    /// data context so that derived registers can re-key their values when the part changes.
    /// </summary>
    public abstract class DPDBRegister : DPRegister, IWeakEventListener
    {
        public DPDBRegister() { }
        public DPDBRegister(DPRegister owner, string key) : base(owner, key) { }

        public virtual bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            return true;
        }
    }

    public static class DPRegisterExtensions
    {
        /// <summary>Reads the register's values from the settings store.</summary>
        public static void LoadFromDatabase(this DPRegister register)
        {
            register.Load();
        }

        public static void LoadFromDatabase(this DPRegister register, IRegistryValue value)
        {
            value.Load();
        }
    }

    /// <summary>The open Datapage database: the selected part and its measurements.</summary>
    public class DataPageDataContext : INotifyPropertyChanged
    {
        private Part _selectedPart;

        public static DataPageDataContext Current
        {
            get { return DataPageDataContextManager.Default.CurrentDataContext; }
        }

        public static long SelectedPartID
        {
            get { return Current == null || Current.SelectedPart == null ? 0 : Current.SelectedPart.SID; }
        }

        public List<Part> Parts { get; } = new List<Part>();

        public Part SelectedPart
        {
            get { return _selectedPart; }
            set
            {
                _selectedPart = value;
                if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("SelectedPart"));
            }
        }

        public IEnumerable<Transaction_Data> Transaction_Datas
        {
            get { return Parts.SelectMany(p => p.Transactions).SelectMany(t => t.Transaction_Datas); }
        }

        /// <summary>The names of all traces recorded in the database.</summary>
        public IEnumerable<string> GetAllTraceNames()
        {
            return Parts.SelectMany(p => p.Transactions).SelectMany(t => t.Trace_Values).Select(t => t.Trace_Name)
                .Concat(Parts.SelectMany(p => p.Part_Trace_Names).Select(t => t.Trace_Name)).Distinct();
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }

    public class DataPageDataContextManager : INotifyPropertyChanged
    {
        public static readonly DataPageDataContextManager Default = new DataPageDataContextManager();
        private DataPageDataContext _current;

        public DataPageDataContext CurrentDataContext
        {
            get { return _current; }
            set
            {
                _current = value;
                if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("CurrentDataContext"));
            }
        }

        public bool CurrentDataContextIsNull
        {
            get { return _current == null; }
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
