/*
 * Computes statistics for SPC charts and holds text tables that are saved and loaded through the
 * serializer. SPCMathBase wraps an SPCChartData, and subclasses override Compute. The run chart
 * builds an individual-chart calculation on the same data for its control limits, takes the mean,
 * then untrims the data; its limit properties read the object Compute creates, so Compute must run
 * first. SPCTextMatrix holds columns, each column holds row strings, and each level saves and
 * loads its children under a named sub node. ColorParameters registers a chart background color
 * with a default.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Net.DalbeTor.SOLLETIX.Datapage.DBHandler;
using Net.DalbeTor.SOLLETIX.Datapage.HelperLib;
using System.Windows.Media;

namespace Net.DalbeTor.SOLLETIX.Datapage.ChartsHandler
{
    #region Base class of SPC math

    public class SPCMathBase
    {
        /// <summary>
        /// The data all computations read. The run chart passes this same object on to its
        /// individual-chart math, so both work on one instance.
        /// </summary>
        protected SPCChartData _chartData;

        /// <summary>
        /// Leaves _chartData null; a derived class using this constructor must assign the field
        /// itself.
        /// </summary>
        protected SPCMathBase() { }

        public SPCMathBase(SPCChartData data)
        {
            _chartData = data;
        }

        /// <summary>
        /// Returns true by default. SPCRunChartMath stores the individual chart's return value as
        /// its flag for whether control limits exist.
        /// </summary>
        public virtual bool Compute()
        {
            return true;
        }

        /// <summary>
        /// Disposes the chart data itself, so any other math object holding the same SPCChartData
        /// is left with a disposed object.
        /// </summary>
        public void ClearTransaction_DataTestDetails()
        {
            _chartData.Dispose();
        }

        /// <summary>
        /// Builds a two-line message from resource strings. The first is formatted with the current
        /// minimum subgroup count and then the subgroup size, the second is a fixed warning, and a
        /// newline joins them.
        /// </summary>
        public static String MSG_DataNotEnough()
        {
            SPCSubgroupParameters spcSubgroupParam = SPCCalculationParameters.Current.SubgroupParams;
            String str1 = String.Format(DPApplication.GetAppResource("strSubGroupSizeErr1"), spcSubgroupParam.RegMinSubgroups.Value, spcSubgroupParam.RegSubgroupSize.Value);
            String str2 = DPApplication.GetAppResource("strVerifySubgroupWarning");
            return str1 + "\n" + str2;
        }

        public SPCChartData ChartData { get { return _chartData; } }
    }

    #endregion

    #region Run chart

    public class SPCRunChartMath : SPCMathBase
    {
        /// <summary>
        /// Set by Compute; zero until it runs.
        /// </summary>
        private double _mean;

        /// <summary>
        /// Created by Compute and null until then, so UCL, LCL and IndMath need Compute first.
        /// </summary>
        private SPCIndividualChartMath _indChartMath;

        public SPCRunChartMath(SPCChartData data)
            : base(data)
        {

        }

        /// <summary>
        /// Starts true and is replaced by the individual chart's Compute result.
        /// </summary>
        private bool _hasCtrlLimits = true;
        /// <summary>
        /// Order matters: the individual math runs first, then the mean is taken, and only after
        /// both is UntrimData called, so both read the data before it changes. The method always
        /// returns true, even when no limits were found; that outcome is exposed through
        /// HasCtrlLimits instead.
        /// </summary>
        public override bool Compute()
        {
            _indChartMath = new SPCIndividualChartMath(_chartData);
            _hasCtrlLimits = _indChartMath.Compute();
            _mean = ChartHelper.GetMean(_chartData);

            _chartData.UntrimData();
            return true;
        }

        public double Mean { get { return _mean; } }

        public SPCIndividualChartMath IndMath { get { return _indChartMath; } }

        /// <summary>
        /// Control limits are the individual chart's X limits, not computed here.
        /// </summary>
        public double UCL { get { return _indChartMath.XUcl; } }

        public double LCL { get { return _indChartMath.XLcl; } }

        /// <summary>
        /// Specification limits come straight from the chart data.
        /// </summary>
        public double USL { get { return _chartData.USL; } }

        public double LSL { get { return _chartData.LSL; } }



        /// <summary>
        /// Recomputed on every read over the full measured list, skipping null entries and entries
        /// without a value. For example, 2.1, null and 1.8 give 1.8. With no usable value it
        /// returns the nominal.
        /// </summary>
        public double Minimum
        {
            get
            {
                List<Transaction_Data> tdList = _chartData.FullMeasuredTDList.Where(p => p != null && p.Data_Value.HasValue).ToList();
                if (tdList.Count > 0)
                    return tdList.Min(q => { return q.Data_Value.Value; });
                else
                    return _chartData.Nominal;
            }
        }

        /// <summary>
        /// Same filtering as Minimum, but takes the largest. With no usable values it also returns
        /// the nominal, so the two are then equal.
        /// </summary>
        public double Maximum
        {
            get
            {
                List<Transaction_Data> tdList = _chartData.FullMeasuredTDList.Where(p => p != null && p.Data_Value.HasValue).ToList();
                if (tdList.Count > 0)
                    return tdList.Max(q => { return q.Data_Value.Value; });
                else
                    return _chartData.Nominal;
            }
        }

        /// <summary>
        /// False when the individual-chart computation in the last Compute returned false.
        /// </summary>
        public bool HasCtrlLimits
        {
            get
            {
                return _hasCtrlLimits;
            }
        }
    }
    #endregion


    /// <summary>
    /// Text table stored by column: the matrix holds columns, and each column holds its row
    /// strings.
    /// </summary>
    public class SPCTextMatrix : ISerializableObject
    {
        public SPCTextMatrix()
        {

        }

        public string ObjectID { get; set; }

        /// <summary>
        /// Writes every column under a single "ColumnList" sub node; the using block disposes that
        /// node after the loop.
        /// </summary>
        public void Save(DPSerializerNode serializerNode)
        {
            using (DPSerializerNode serializerNodeList = serializerNode.CreateSubSerializeNode("ColumnList"))
            {
                foreach (SPCTextColumn column in ColumnList)
                {
                    serializerNodeList.Save(column);
                }
            }
        }

        /// <summary>
        /// Looks up the "ColumnList" sub node and appends each loaded item that is an
        /// SPCTextColumn, skipping any other type. Columns already in the list are kept, and a
        /// missing node leaves the matrix unchanged.
        /// </summary>
        public void Load(DPSerializerNode serializerNode)
        {
            DPSerializerNode subSerializerNode = serializerNode.SubSerializerNodes.Find(p => p.NodeName == "ColumnList");
            if (subSerializerNode != null)
            {
                SPCTextColumn column;
                foreach (DPSerializerNode itemNode in subSerializerNode.SubSerializerNodes)
                {
                    column = itemNode.Load() as SPCTextColumn;
                    if (column != null)
                    {
                        ColumnList.Add(column);
                    }
                }
            }
        }

        /// <summary>
        /// Appends a new empty column at the end and returns it so the caller can fill it.
        /// </summary>
        public SPCTextColumn AddColumn()
        {
            SPCTextColumn column = new SPCTextColumn();
            _columnList.Add(column);
            return column;
        }

        /// <summary>
        /// Returns null instead of throwing when n is at or past the end. A negative n is not
        /// checked and throws from the list.
        /// </summary>
        public SPCTextColumn GetColumn(int n)
        {
            if (_columnList.Count > n)
            {
                return _columnList[n];
            }
            else
                return null;
        }

        /// <summary>
        /// Removes all columns but keeps the same list object.
        /// </summary>
        public void ClearData()
        {
            _columnList.Clear();
        }

        private List<SPCTextColumn> _columnList = new List<SPCTextColumn>();
        /// <summary>
        /// The setter swaps the list object, so AddColumn, GetColumn and ClearData then work on the
        /// new list.
        /// </summary>
        public List<SPCTextColumn> ColumnList
        {
            get
            {
                return _columnList;
            }
            set
            {
                _columnList = value;
            }
        }
    }

    /// <summary>
    /// One column of cells. Each Add overload creates an SPCTextString with the given settings,
    /// appends it and returns it. Settings not passed keep the cell defaults: centered, black text,
    /// transparent background, span 1.
    /// </summary>
    public class SPCTextColumn : ISerializableObject
    {
        public string ObjectID { get; set; }

        /// <summary>
        /// Same layout as the matrix: all rows go under one "RowList" sub node.
        /// </summary>
        public void Save(DPSerializerNode serializerNode)
        {
            using (DPSerializerNode serializerNodeList = serializerNode.CreateSubSerializeNode("RowList"))
            {
                foreach (SPCTextString rowString in RowList)
                {
                    serializerNodeList.Save(rowString);
                }
            }
        }

        /// <summary>
        /// Appends loaded rows to the existing list and ignores items that are not SPCTextString.
        /// </summary>
        public void Load(DPSerializerNode serializerNode)
        {
            DPSerializerNode subSerializerNode = serializerNode.SubSerializerNodes.Find(p => p.NodeName == "RowList");
            if (subSerializerNode != null)
            {
                SPCTextString rowString;
                foreach (DPSerializerNode itemNode in subSerializerNode.SubSerializerNodes)
                {
                    rowString = itemNode.Load() as SPCTextString;
                    if (rowString != null)
                    {
                        RowList.Add(rowString);
                    }
                }
            }
        }

        public SPCTextString Add(string text)
        {
            SPCTextString rowString = new SPCTextString();
            rowString.Text = text;
            _rowList.Add(rowString);

            return rowString;
        }

        public SPCTextString Add(string text, Brush background)
        {
            SPCTextString rowString = new SPCTextString();
            rowString.Text = text;
            rowString.BackgroundBrush = background;
            _rowList.Add(rowString);

            return rowString;
        }

        public SPCTextString Add(string text, TextAlignment textAlignment)
        {
            SPCTextString rowString = new SPCTextString();
            rowString.Text = text;
            rowString.ContentTextAlignment = textAlignment;
            _rowList.Add(rowString);

            return rowString;
        }

        public SPCTextString Add(string text, TextAlignment textAlignment, Brush foreground)
        {
            SPCTextString rowString = new SPCTextString();
            rowString.Text = text;
            rowString.ContentTextAlignment = textAlignment;
            rowString.ForegroundBrush = foreground;
            _rowList.Add(rowString);

            return rowString;
        }

        public SPCTextString Add(string text, TextAlignment textAlignment, Brush foreground, Brush background)
        {
            SPCTextString rowString = new SPCTextString();
            rowString.Text = text;
            rowString.ContentTextAlignment = textAlignment;
            rowString.ForegroundBrush = foreground;
            rowString.BackgroundBrush = background;
            _rowList.Add(rowString);

            return rowString;
        }

        /// <summary>
        /// The number is turned into text by DPApplication.GetValueString, so its format is decided
        /// there.
        /// </summary>
        public SPCTextString Add(double textD, TextAlignment textAlignment, Brush background)
        {
            SPCTextString rowString = new SPCTextString();
            rowString.Text = DPApplication.GetValueString(textD);
            rowString.ContentTextAlignment = textAlignment;
            rowString.BackgroundBrush = background;
            _rowList.Add(rowString);

            return rowString;
        }

        /// <summary>
        /// Sets ColumnSpan to the given count instead of the default 1.
        /// </summary>
        public SPCTextString Add(string text, TextAlignment textAlignment, Brush foreground, int columnSpan)
        {
            SPCTextString rowString = new SPCTextString();
            rowString.Text = text;
            rowString.ContentTextAlignment = textAlignment;
            rowString.ForegroundBrush = foreground;
            rowString.ColumnSpan = columnSpan;
            _rowList.Add(rowString);

            return rowString;
            
        }
        public SPCTextString Add(string text, TextAlignment textAlignment, Brush foreground, Brush background,int columnSpan)
        {
            SPCTextString rowString = new SPCTextString();
            rowString.Text = text;
            rowString.ContentTextAlignment = textAlignment;
            rowString.ForegroundBrush = foreground;
            rowString.BackgroundBrush = background;
            rowString.ColumnSpan = columnSpan;
            _rowList.Add(rowString);

            return rowString;
        }

        /// <summary>
        /// Returns null when n is at or past the end; a negative n is not caught.
        /// </summary>
        public SPCTextString GetMember(int n)
        {
            if (n >= _rowList.Count)
            {
                return null;
            }
            return _rowList[n];
        }

        private List<SPCTextString> _rowList = new List<SPCTextString>();
        public List<SPCTextString> RowList
        {
            get
            {
                return _rowList;
            }
            set
            {
                _rowList = value;
            }
        }
    }

    /// <summary>
    /// One cell. The initial values of its fields match the defaults given in Save and Load.
    /// </summary>
    public class SPCTextString : ISerializableObject
    {
        public string ObjectID { get; set; }

        public void Save(DPSerializerNode serializerNode)
        {
            serializerNode.SaveData_String("Text", Text, "");
            // Alignment is written as the enum name, for example "Right", which the Enum.Parse
            // branch in Load reads back.
            serializerNode.SaveData_String("ContentTextAlignment", ContentTextAlignment.ToString(), TextAlignment.Center.ToString());
            serializerNode.SaveProperty("ForegroundBrush", Brushes.Black);
            serializerNode.SaveProperty("BackgroundBrush", Brushes.Transparent);
            serializerNode.SaveData_Int("ColumnSpan", ColumnSpan, 1);
        }

        public void Load(DPSerializerNode serializerNode)
        {
            Text = serializerNode.LoadData_String("Text", "");

            // An integer "ContentAlignHorizontal" entry, when present, takes precedence: 0 Left, 1
            // Center, 2 Right, 3 Justify. Any other number leaves the alignment unchanged. The
            // "ContentTextAlignment" name is parsed only when the entry is missing and reads as
            // -1.
            int alignInt = serializerNode.LoadData_Int("ContentAlignHorizontal", -1);
            if (alignInt != -1)
            {
                switch (alignInt)
                {
                    case 0:
                        ContentTextAlignment = TextAlignment.Left;
                        break;

                    case 1:
                        ContentTextAlignment = TextAlignment.Center;
                        break;

                    case 2:
                        ContentTextAlignment = TextAlignment.Right;
                        break;

                    case 3:
                        ContentTextAlignment = TextAlignment.Justify;
                        break;
                }
            }
            else
            {
                // Enum.Parse throws if the stored name is not a TextAlignment member.
                ContentTextAlignment = (TextAlignment)Enum.Parse(typeof(TextAlignment), serializerNode.LoadData_String("ContentTextAlignment", TextAlignment.Center.ToString()));
            }

            serializerNode.LoadProperty("ForegroundBrush", Brushes.Black);
            serializerNode.LoadProperty("BackgroundBrush", Brushes.Transparent);

            // Falls back to 1 when absent.
            ColumnSpan = serializerNode.LoadData_Int("ColumnSpan", 1);

        }

        private string _text = "";
        public string Text
        {
            get
            {
                return _text;
            }
            set
            {
                _text = value;
            }
        }
        private TextAlignment _contentTextAlignment = TextAlignment.Center;
        public TextAlignment ContentTextAlignment
        {
            get
            {
                return _contentTextAlignment;
            }
            set
            {
                _contentTextAlignment = value;
            }
        }
        private Brush _foregroundBrush = Brushes.Black;
        public Brush ForegroundBrush
        {
            get
            {
                return _foregroundBrush;
            }
            set
            {
                _foregroundBrush = value;
            }
        }

        private Brush _backgroundBrush = Brushes.Transparent;
        public Brush BackgroundBrush
        {
            get
            {
                return _backgroundBrush;
            }
            set
            {
                _backgroundBrush = value;
            }
        }
        private int _columnSpan = 1;
        public int ColumnSpan
        {
            get
            {
                return _columnSpan;
            }
            set
            {
                _columnSpan = value;
            }
        }
    }

    /// <summary>
    /// Registry-backed chart color settings whose one value is the background color.
    /// </summary>
    public class ColorParameters : DPRegister
    {
        /// <summary>
        /// Static and shared by all instances; its color becomes the registry default in
        /// Initialize.
        /// </summary>
        public static Brush DefaultChartBackground = DPApplication.ColorToBrush(Color.FromRgb(233, 241, 251));

        private RegistryValue<Color> _regBackgroundColor;

        public ColorParameters()
        {
            Initialize();
        }

        /// <summary>
        /// Places these values under the given owner and key; the parameterless form passes
        /// neither.
        /// </summary>
        public ColorParameters(DPRegister owner, string key)
            : base(owner, key)
        {
            Initialize();
        }

        /// <summary>
        /// Adds the value to Values and keeps a direct reference in the same step. The value's
        /// default is the color of DefaultChartBackground.
        /// </summary>
        private void Initialize()
        {
            Values.Add(_regBackgroundColor = new RegistryValue<Color>(this, "Background", (DefaultChartBackground as SolidColorBrush).Color));
        }

        public RegistryValue<Color> RegBackgroundColor
        {
            get
            {
                return _regBackgroundColor;
            }
        }
    }
}
