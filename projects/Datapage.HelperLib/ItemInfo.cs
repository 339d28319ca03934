/*
 * Holds static lookup data for a settings editor and for its font, cursor, language and yes/no
 * pickers. SettingsEditorHelper keeps one private table of ItemInfo entries, each naming a
 * setting, its default value and the name of the group above it, so the flat list forms a tree
 * that callers walk by name: GetItemsCollection lists a group's children, GetParentName goes one
 * step up, and GetDefaultValue fetches a setting's default. FontDataProvider builds its choice
 * collections once, when the class is first touched, and hands out the same instances on every
 * call. LanuageInfo holds one language entry with its display name, short code, flag image and
 * menu visibility.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace Net.DalbeTor.SOLLETIX.Datapage.HelperLib
{
    /// <summary>
    /// One node of the settings tree: a setting or group name, its default, and the name of the
    /// node it sits under. The lookups in SettingsEditorHelper return only names and values, never
    /// these objects, so entries in its table can't be changed through those lookups.
    /// </summary>
    public class ItemInfo
    {
        /// <summary>
        /// The argument order is name, default, parent. The third argument is stored as ParentName
        /// and is what GetItemsCollection matches against, so it must equal the parent's ItemName
        /// exactly, including case and spaces.
        /// </summary>
        public ItemInfo(string name, object val,string location)
        {
            ItemName = name;
            DefaultValue = val;
            ParentName = location;
        }

        /// <summary>
        /// Key for both name lookups. It is compared with string equality, so case, spaces and
        /// punctuation all count.
        /// </summary>
        public string ItemName { get; set; }
        /// <summary>
        /// Typed as object so one table can hold enums, numbers, bools, brushes, colors, lists and
        /// strings, and callers must cast to the type stored for that name. Group nodes mostly
        /// carry an empty string; a few, such as "US", carry null.
        /// </summary>
        public object DefaultValue { get; set; }
        /// <summary>
        /// Name of the enclosing group. Top-level groups point at names such as "DataPage+" that
        /// have no entry of their own. A walk up with GetParentName therefore goes "Option" to
        /// "DataPage+" to an empty string.
        /// </summary>
        public string ParentName { get; set; }
    }

    /// <summary>
    /// Used to get default settings  value.
    /// </summary>
    public class SettingsEditorHelper
    {
        /// <summary>
        /// The whole tree as one flat list, built once when SettingsEditorHelper is first used;
        /// indentation and regions only mirror the nesting, and the links live in the third
        /// argument. Building it also creates a ToleranceColorZones and reads DateTimeProvide and
        /// LanguageProvied. ElementAt(0) needs both format collections to be non-empty, and
        /// FirstOrDefault yields null if no language is listed. An exception there surfaces as a
        /// type-initialization failure on the first lookup. The SelectedIndexes default is an empty
        /// list, since the 1 is only its capacity. Lookups scan the whole list on every call, as
        /// there is no index.
        /// </summary>
        private static List<ItemInfo> items = new List<ItemInfo>()
        {
            #region database relative
                new ItemInfo("RemoteConnectionString","local","DBConfigDlg"),//IP address that connects to database server.
            #endregion

            #region report relative
                new ItemInfo("CADFeatBasedChartType",SPCChartType.CustomLabel,"Option"), //chart type for CAD feature based  when generate report automatically.
                new ItemInfo("CadReport","","Option"), 
                    new ItemInfo("Calculations","","Option"),
                        new ItemInfo("CapabilityThreshold","","Calculations"),  //alarm threshold for capability and estimated standard deviation.
                            new ItemInfo("CpkCapability",1.333,"CapabilityThreshold"),
                            new ItemInfo("IsUseEstimatedStdDev",false,"CapabilityThreshold"),
                            new ItemInfo("PpkCapability",1.333,"ControlChartType"),
                            new ItemInfo("IndChartType",INDChartType.XR,"ControlChartType"),
                            new ItemInfo("SubChartType",SUBChartType.XTildeR,"ControlChartType"),
                new ItemInfo("ChartReport","","Option"),    //user configuration setting for chart report.
                    new ItemInfo("BackgroundColor",System.Windows.Media.Brushes.White,"ChartReport"), //default color for chart background.
                new ItemInfo("ReportDefaultSettings","","Option"),   //default  setting for report.
                    new ItemInfo("CadFeatBasedChartType",SPCChartType.NormalFeatureType1,"ReportDefaultSettings"),
                    new ItemInfo("CadVarBasedChartType",SPCChartType.HistogramChart,"ReportDefaultSettings"),
                    new ItemInfo("ChartFeatBasedChartType",SPCChartType.RunChart,"ReportDefaultSettings"),
                    new ItemInfo("ChartVarBasedChartType",SPCChartType.TargetIndividualChart,"ReportDefaultSettings"),
                    new ItemInfo("TextReportType",TextReportTypes.DataReport,"ReportDefaultSettings"),
                    new ItemInfo("TextReportFontSize ","","ReportDefaultSettings"),
            #endregion

            #region monitor view.
                new ItemInfo("Monitor View","","Option"),
                    //bar whisker chart retated.
                    new ItemInfo("BarWhiskerChart","","Monitor View"),
                        new ItemInfo("SelectedIndexes",new List<int>(1),"BarWhiskerChart"),    //selected measure column index in bar whisker chart for report.
                    
            #endregion

            #region text report.
                new ItemInfo("TextReport","","Option"),
                    new ItemInfo("StiIsPagination",false,"TextReport"),    //wheather to indent whiteline in text report.
                    new ItemInfo("IsColumnHeadAsStatisticalValue",false,"TextReport"), //whether to show statistical in traceability group.
                    new ItemInfo("ExceptTraceName","","TextReport"),   //what traceable items not show when generate text report.
                    new ItemInfo("ExceptionOutType",ExceptionTypes.Both,"TextReport"), //except by measurement or traceability.
                    new ItemInfo("BlanketRptDispParam","","TextReport"),///special traceablility display for blanket report.
            #endregion
            
            #region CAD report
                new ItemInfo("CadSettings","","CadReport"),
                    new ItemInfo("LabelSettings","","CadReport"),   
                        new ItemInfo("LabelCount",10,"LabelSettings"),
                        new ItemInfo("LabelFontSize",11.0,"LabelSettings"),
                        new ItemInfo("LabelFontStyle",System.Windows.FontStyles.Normal,"LabelSettings"),
                        new ItemInfo("LabelFontFamily",new System.Windows.Media.FontFamily("Tahoma"),"LabelSettings"),
                        new ItemInfo("LabelFontColor",System.Windows.Media.Brushes.Black,"LabelSettings"),
                        new ItemInfo("LabelFontWeight",System.Windows.FontWeights.Normal,"LabelSettings"),

                    new ItemInfo("CadColor",System.Windows.Media.Colors.Blue,"CadSettings"),
                    new ItemInfo("IsCadColorAsDefined",true,"CadSettings"),
                    new ItemInfo("CadRotateAsDefined",true,"CadSettings"),
                    new ItemInfo("CadColorAsDefined",true,"CadSettings"),
                    new ItemInfo("CadBackground",System.Windows.Media.Colors.White,"CadSettings"),
                    new ItemInfo("HightlightCadColor",System.Windows.Media.Colors.Red,"CadSettings"),
                    new ItemInfo("SectionCutColor",System.Windows.Media.Colors.Black,"CadSettings"),
                    new ItemInfo("SectionCutOnCadColor",System.Windows.Media.Colors.White,"CadSettings"),
                    new ItemInfo("IsClipRegion",false,"CadSettings"),
            #endregion

            #region User preference
                new ItemInfo("Static1","","Option"),
                new ItemInfo("ColorParameters","","Static1"),
                new ItemInfo("LineParameters","","Static1"),

                new ItemInfo("Tools","","Option"),
                    #region chart's configuration.
                        new ItemInfo("Tolerance",new ToleranceColorZones(),"Tools"),    //default
                        new ItemInfo("AutoUpdateMinutes",3,"Tools"),    //in  minutes.
                        new ItemInfo("AutoUpdateSeconds",3,"Tools"),    //in seconds.
                        new ItemInfo("CurrentDataSoureType",DatasourceTypes.Feature_Variable,"Tools"),  //for monitor view.
                        new ItemInfo("EnableAutoUpdate",true,"Tools"),  //for monitor view.
                        new ItemInfo("ToleranceIsOnTolOpen",true,"Tools"),
                        new ItemInfo("ToleranceIsTwoDirection",true,"Tools"),
                        new ItemInfo("ToleranceMultiplier",64,"Tools"),
                        new ItemInfo("ToleranceZoneNum",2,"Tools"),
                    #endregion

                    new ItemInfo("Static","","Tools"),
                        new ItemInfo("ColorParameters1","","Static"),
                        new ItemInfo("LineParameters1","","Static"),
                            new ItemInfo("Center_Thickness",1.0,"LineParameters"),
                            new ItemInfo("Ctrl_Thickness",1.0,"LineParameters"),
                            new ItemInfo("Data_Thickness",1.0,"LineParameters"),
                            new ItemInfo("Nominal_Thickness",1.0,"LineParameters"),
                            new ItemInfo("Sigma_Thickness",1.0,"LineParameters"),
                            new ItemInfo("Spec_Thickness",1.0,"LineParameters"),
                        new ItemInfo("StaticSystem Display","","Tools"),
                            new ItemInfo("FontSize",11.0,"StaticSystem Display"),
                    new ItemInfo("SystemOptions","","Tools"),
                        new ItemInfo("DateDisplayFormat",DateTimeProvide.DefaultDataFormates.ElementAt(0),"Display"),
                        new ItemInfo("TimeDisplayFormat",DateTimeProvide.DefaultTimeFormates.ElementAt(0),"Display"),
                        new ItemInfo("Decimals",4,"Display"),
                        new ItemInfo("ShowSaveAsExcelDialog",false,"Display"),

                    new ItemInfo("ViewSelection","","Tools"),
                        new ItemInfo("IsEditDataVisible",true,"ViewSelection"),
                        new ItemInfo("IsMixReportVisible",true,"ViewSelection"),
                        new ItemInfo("IsEditorVisible",true,"ViewSelection"),
                        new ItemInfo("IsCADReportVisible",true,"ViewSelection"),
                        new ItemInfo("IsChartReportVisible",true,"ViewSelection"),
                        new ItemInfo("IsTextReportVisible",true,"ViewSelection"),
                        new ItemInfo("IsMonitorViewVisible",true,"ViewSelection"),
                    new ItemInfo("Display","","SystemOptions"),
                        new ItemInfo("EED",false,"SystemOptions"),
                        new ItemInfo("EOD",false,"SystemOptions"),

                new ItemInfo("CurrentLanguage",LanguageProvied.DefaultLanguages.FirstOrDefault(),"DataPage+"),  //current language letter.
                new ItemInfo("DefaultTemplateEnum",TempateTypes.US,"DataPage+"),   //current template type.
                new ItemInfo("DatabaseType",DPDatabaseType.RemoteInstance,"DataPage+"),    //database type.
                new ItemInfo("LogInNames",new List<string>(){"Administrator"},"DataPage+"),    //user profile by now or ever selected.

                new ItemInfo("DBConfigDlg","","DataPage+"),
                new ItemInfo("Option","","DataPage+"),
                new ItemInfo("PartQuery","","DataPage+"),
                new ItemInfo("ReportTemplates","","DataPage+"),  //custom rparameters in all templates.
                    #region Special folder path
                        new ItemInfo("CustomLabelTemplateDimension","LabelTemplates/DimentionInfo.lbl","ReportTemplates"),
                        new ItemInfo("CustomLabelTemplateVariable","C:\\Users\\Administrator\\Desktop\\aaaa.lbl","ReportTemplates"),
                        new ItemInfo("CustomLabelTemplateVarible","LabelTemplates/transactionInfo.lbl","ReportTemplates"),
                    #endregion

                    new ItemInfo("Asia","","ReportTemplates"),  //custom rparameters for Asia Template. 
                        new ItemInfo("TemplateName","","Asia"),
                            new ItemInfo("ChartReport0","","TemplateName"),
                            new ItemInfo("TextReport0","","TemplateName"),
                            new ItemInfo("CADReport0","","TemplateName"),
                            new ItemInfo("MultiRunChartTemplate","","TemplateName"),
                            new ItemInfo("BarWhiskerChartTemplate","","TemplateName"),
                            new ItemInfo("ParetoVariableChartTemplate","","TemplateName"),
                            new ItemInfo("Pareto6SigmaChartTemplate","","TemplateName"),
                            new ItemInfo("TargetGroupChartTemplate","","TemplateName"),
                            new ItemInfo("TargetIndividualChartTemplate","","TemplateName"),
                            new ItemInfo("QualifiedRateChartTemplate","","TemplateName"),
                            new ItemInfo("QualifiedRateIndividualChartTemplate","TemplateName","TemplateName"),
                            new ItemInfo("MultiChartTemplate","","TemplateName"),
                            new ItemInfo("SummaryColumnChartTemplate","","TemplateName"),
                            new ItemInfo("ProcessChartTemplate","","TemplateName"),
                            new ItemInfo("QueryTextTemplate","","TemplateName"),
                            new ItemInfo("BlanketTxtTemplate","","TemplateName"),
                            new ItemInfo("RAGTxtTemplate","","TemplateName"),
                    
                    new ItemInfo("US",null,"ReportTemplates"),  //custom rparameters for US Template. 
                        new ItemInfo("TemplateName1",null,"US"),
                            new ItemInfo("ChartReport1","","TemplateName1"),
                            new ItemInfo("TextReport1","","TemplateName1"),
                            new ItemInfo("CADReport1","","TemplateName1"),
                            new ItemInfo("MultiRunChartTemplate1","","TemplateName1"),
                            new ItemInfo("BarWhiskerChartTemplate1","","TemplateName1"),
                            new ItemInfo("ParetoVariableChartTemplate1","","TemplateName1"),
                            new ItemInfo("Pareto6SigmaChartTemplate1","","TemplateName1"),
                            new ItemInfo("TargetGroupChartTemplate1","","TemplateName1"),
                            new ItemInfo("TargetIndividualChartTemplate1","","TemplateName1"),
                            new ItemInfo("QualifiedRateChartTemplate1","","TemplateName1"),
                            new ItemInfo("QualifiedRateIndividualChartTemplate1","","TemplateName1"),
                            new ItemInfo("MultiChartTemplate1","","TemplateName1"),
                            new ItemInfo("ColumnChartTemplate1","","TemplateName1"),
                            new ItemInfo("ProcessChartTemplate1","","TemplateName1"),
                            new ItemInfo("QueryTextTemplate1","","TemplateName1"),
                            new ItemInfo("BlanketTxtTemplate1","","TemplateName1"),
                            new ItemInfo("RAGTxtTemplate1","","TemplateName1"),

                    new ItemInfo("Europe","","ReportTemplates"),  //custom rparameters for Europe Template. 
                        new ItemInfo("TemplateName2","","Europe"),
                            new ItemInfo("ChartReport2","","TemplateName2"),
                            new ItemInfo("TextReport2","","TemplateName2"),
                            new ItemInfo("CADReport2","","TemplateName2"),
                            new ItemInfo("MultiRunChartTemplate2","","TemplateName2"),
                            new ItemInfo("BarWhiskerChartTemplate2","","TemplateName2"),
                            new ItemInfo("ParetoVariableChartTemplate2","","TemplateName2"),
                            new ItemInfo("Pareto6SigmaChartTemplate2","","TemplateName2"),
                            new ItemInfo("TargetGroupChartTemplate2","","TemplateName2"),
                            new ItemInfo("TargetIndividualChartTemplate2","","TemplateName2"),
                            new ItemInfo("QualifiedRateChartTemplate2","","TemplateName2"),
                            new ItemInfo("QualifiedRateIndividualChartTemplate2","","TemplateName2"),
                            new ItemInfo("MultiChartTemplate2","","TemplateName2"),
                            new ItemInfo("ColumnChartTemplate2","","TemplateName2"),
                            new ItemInfo("ProcessChartTemplate2","","TemplateName2"),
                            new ItemInfo("QueryTextTemplate2","","TemplateName2"),
                            new ItemInfo("BlanketTxtTemplate2","","TemplateName2"),
                            new ItemInfo("RAGTxtTemplate2","","TemplateName2"),
                new ItemInfo("WebReportClient","","DataPage+"),
                    new ItemInfo("WebReportServiceURL1","","WebReportClient"),  //URL address to be requested for WAI service

                new ItemInfo("WebReportServer","","DataPage+"),
                    new ItemInfo("WebReportServiceURL","http://192.168.1.2:1978/","WebReportServer") //special URL address fot the generation of text report by individual thread.
                #endregion
        };

        /// <summary>
        /// Finds the group a setting sits under. For example, "LabelCount" gives "LabelSettings"
        /// and "Option" gives "DataPage+". A name with no entry, such as "DataPage+" itself, gives
        /// an empty string, which marks the top of a walk upward.
        /// </summary>
        public static string GetParentName(string tmpItem)
        {
            // Deferred query: Count() and FirstOrDefault() below each run it, so the table is
            // scanned twice. Distinct collapses repeated parent names for a name that is listed
            // more than once.
            var parentNames = (from item in items where item.ItemName == tmpItem select item.ParentName).Distinct();
            string sResult = string.Empty;
            // Guards the empty case, so a missing name returns string.Empty instead of calling
            // ToString on the null that FirstOrDefault gives for an empty sequence.
            if (parentNames.Count() >= 1)
            {
                // When one name has several different parents, whichever the query yields first is
                // returned and the rest are ignored.
                sResult = parentNames.FirstOrDefault().ToString();
            }
            return sResult;
        }

        /// <summary>
        /// Lists the direct children of a group by name only, so a caller can expand the tree one
        /// level at a time. For example, "ViewSelection" yields the seven Is...Visible names and
        /// "LabelSettings" yields its six label entries. An unknown name yields an empty sequence,
        /// not null.
        /// </summary>
        public static IEnumerable<object> GetItemsCollection(string parentName)
        {
            // Returned unevaluated, so each enumeration rescans the table and reflects its current
            // contents. The string sequence passes as IEnumerable<object> through interface
            // covariance, and Distinct drops a child name listed twice under one parent.
            return (from item in items where item.ParentName == parentName select item.ItemName).Distinct();
        }

        /// <summary>
        /// Returns the stored default for a setting, boxed as object. For example, "Decimals" gives
        /// a boxed int 4 and "LabelFontSize" a boxed double 11.0, so callers must unbox to the
        /// exact stored type; casting the 11.0 to int throws InvalidCastException. Null comes back
        /// both for unknown names and for entries whose default is null, such as "US".
        /// </summary>
        public static object GetDefaultValue(string tmpItem)
        {
            // Distinct compares defaults with Equals, so two same-named entries with equal values
            // count once. Reference-type defaults come back as the very instance held in the
            // static table, not a copy. Adding to the SelectedIndexes or LogInNames list changes
            // what every later call returns.
            var defaultValues = (from item in items where item.ItemName == tmpItem select item.DefaultValue).Distinct();
            object setValue = null;
            // With no matching entry the assignment is skipped and null is returned.
            if (defaultValues.Count() >= 1)
            {
                setValue = defaultValues.FirstOrDefault();
            }
            return setValue;
        }
    }

    /// <summary>
    /// Supplies the fixed choice lists for font, cursor, language and yes/no pickers. All eight
    /// collections are built by the private Get methods during type initialization, and each
    /// property returns that same stored instance on every call.
    /// </summary>
    public static class FontDataProvider
    {
        /// <summary>
        /// Appended after the CursorType names as one extra entry; the text is the XAML markup for
        /// null.
        /// </summary>
        public const string NullValueString = "{x:Null}";

        /// <summary>
        /// Static readonly fields initialize in textual order before any property can be read. No
        /// builder here reads another field, only the const, so the order of these lines can change
        /// freely.
        /// </summary>
        private static readonly ICollection<double> _defaultFontSizes = GetDefaultSizes();
        private static readonly ICollection<FontFamily> _defaultFontFamilys = GetDefaultFontfamily();
        private static readonly ICollection<FontStyle> _defaultFontStyles = GetDefaultFontStyles();
        private static readonly ICollection<FontWeight> _defaultFontWeights = GetDefaultFontWeights();
        private static readonly ICollection<FontStretch> _defaultFontStretches = GetDefaultFontStretches();
        private static readonly ICollection<string> _defaultCursorNames = GetDefaultCursorNames();
        /// <summary>
        /// The language list costs the most to build, because it walks every culture the runtime
        /// knows the first time any member of this class is touched.
        /// </summary>
        private static readonly ICollection<System.Windows.Markup.XmlLanguage> _defaultLanguages = GetDefaultLanguages();
        private static readonly ICollection<bool> _defaultBool = GetDefaultBool();

        /// <summary>
        /// Collections built from arrays come back fixed-size, so Add or Remove through ICollection
        /// throws NotSupportedException. The cursor-name and language collections are Lists and can
        /// be changed, and a change is then seen by every caller.
        /// </summary>
        public static ICollection<FontStyle> DefaultFontStyles
        {
            get
            {
                return _defaultFontStyles;
            }
        }

        public static ICollection<FontWeight> DefaultFontWeights
        {
            get
            {
                return _defaultFontWeights;
            }
        }

        public static ICollection<FontStretch> DefaultFontStretches
        {
            get
            {
                return _defaultFontStretches;
            }
        }

        public static ICollection<string> DefaultCursorNames
        {
            get
            {
                return _defaultCursorNames;
            }
        }

        public static ICollection<System.Windows.Markup.XmlLanguage> DefaultLanguages
        {
            get
            {
                return _defaultLanguages;
            }
        }

        public static ICollection<double> DefaultFontSizes
        {
            get
            {
                return _defaultFontSizes;
            }
        }

        public static ICollection<FontFamily> DefaultFamilys
        {
            get
            {
                return _defaultFontFamilys;
            }
        }

        public static ICollection<bool> DefaultBool
        {
            get
            {
                return _defaultBool;
            }
        }
        /// <summary>
        /// Three styles, with Italic listed first rather than Normal.
        /// </summary>
        private static ICollection<FontStyle> GetDefaultFontStyles()
        {
            return new[]
                {
                    FontStyles.Italic,
                    FontStyles.Normal,
                    FontStyles.Oblique,
                };
        }
        /// <summary>
        /// Choices for a two-way picker, true listed before false.
        /// </summary>
        private static ICollection<bool> GetDefaultBool()
        {
            return new[] { true, false };
        }
        /// <summary>
        /// Fifteen sizes in ascending order: steps of one from 6 to 12, then wider gaps up to 48.
        /// </summary>
        private static ICollection<double> GetDefaultSizes()
        {
            return new double[]
                {
                    6, 7, 8, 9, 10, 11, 12, 14, 16, 18, 20, 22, 24, 36, 48,
                };
        }
        /// <summary>
        /// Ten weights kept in this display order, not sorted by numeric weight; Thin and
        /// ExtraLight come after Medium.
        /// </summary>
        private static ICollection<FontWeight> GetDefaultFontWeights()
        {
            return new[]
            { 
                FontWeights.Light,
                FontWeights.Normal,
                FontWeights.Medium,
                FontWeights.Thin,
                FontWeights.ExtraLight,
                FontWeights.SemiBold, 
                FontWeights.Bold,
                FontWeights.ExtraBold,
                FontWeights.Black, 
                FontWeights.ExtraBlack
            };
        }

        /// <summary>
        /// Thirty-eight families created from their names, Latin-script and CJK names mixed. The
        /// array is fixed-size, so offering another family means adding a line here.
        /// </summary>
        private static ICollection<FontFamily> GetDefaultFontfamily()
        {
            return new[]
            {
                new FontFamily("Arial"),
                new FontFamily("Batang"),
                new FontFamily("Calibri"),
                new FontFamily("Candara"),
                new FontFamily("Century"),
                new FontFamily("Cooper"),
                new FontFamily("Dotum"),
                new FontFamily("SimHei"),
                new FontFamily("Times New Roman"),
                new FontFamily("Tahoma"),
                new FontFamily("Segoe UI"),
                new FontFamily("SimSun"),
                new FontFamily("LiSu"),
                new FontFamily("NSimSun"),
                new FontFamily("YouYuan"),
                new FontFamily("华文中宋"),
                new FontFamily("华文仿宋"),
                new FontFamily("华文宋体"),
                new FontFamily("华文彩云"),
                new FontFamily("华文新魏"),
                new FontFamily("华文楷体"),
                new FontFamily("华文琥珀"),
                new FontFamily("华文细黑"),
                new FontFamily("华文行楷"),
                new FontFamily("华文隶书"),
                new FontFamily("宋体"),
                new FontFamily("幼圆"),
                new FontFamily("微软雅黑"),
                new FontFamily("新宋体"),
                new FontFamily("方正姚体"),
                new FontFamily("方正舒体"),
                new FontFamily("隶书"),
                new FontFamily("黑体"),
                new FontFamily("Microsoft YaHei"),
                new FontFamily("STSong"),
                new FontFamily("STFangsong"),
                new FontFamily("STKaiti"),
                new FontFamily("STZhongsong")
            };
        }

        /// <summary>
        /// The nine stretch values in order of width, from UltraCondensed to UltraExpanded.
        /// </summary>
        private static ICollection<FontStretch> GetDefaultFontStretches()
        {
            return new[]
                {
                    FontStretches.UltraCondensed,
                    FontStretches.ExtraCondensed,
                    FontStretches.Condensed,
                    FontStretches.SemiCondensed,
                    FontStretches.Normal,
                    FontStretches.SemiExpanded,
                    FontStretches.Expanded,
                    FontStretches.ExtraExpanded,
                    FontStretches.UltraExpanded
                };
        }

        /// <summary>
        /// Starts from every CursorType enum name, then adds NullValueString as the last entry.
        /// Copying into a List is what makes room for that extra item.
        /// </summary>
        private static ICollection<string> GetDefaultCursorNames()
        {
            var names = new List<string>(Enum.GetNames(typeof(System.Windows.Input.CursorType)))
                {
                    NullValueString
                };
            return names;
        }

        private static ICollection<System.Windows.Markup.XmlLanguage> GetDefaultLanguages()
        {
            var xmlLanguages = new List<System.Windows.Markup.XmlLanguage>();
            // AllCultures covers neutral and specific cultures, and they arrive in whatever order
            // the runtime returns.
            foreach (var cultureInfo in CultureInfo.GetCultures(CultureTypes.AllCultures))
            {
                // Cultures with no IETF tag, such as the invariant culture, are skipped, so every
                // entry carries a non-empty language tag.
                if (!string.IsNullOrEmpty(cultureInfo.IetfLanguageTag))
                {
                    // Each tag becomes an XmlLanguage, the type WPF elements take for their
                    // Language property.
                    xmlLanguages.Add(System.Windows.Markup.XmlLanguage.GetLanguage(cultureInfo.IetfLanguageTag));
                }
            }
            return xmlLanguages;
        }
    }

    /// <summary>
    /// Language infomation providers for datapages.
    /// </summary>
    public class LanuageInfo
    {
        /// <summary>
        /// Backing field for NationLanguage. The properties here only read and write their fields
        /// and raise no change notification, so a bound view won't see later assignments.
        /// </summary>
        private string m_NationLanguage;

        /// <summary>
        /// Each language name.
        /// </summary>
        public string NationLanguage
        {
            get { return m_NationLanguage; }
            set { m_NationLanguage = value; }
        }
        /// <summary>
        /// Any ImageSource can be stored here, and null is accepted as given.
        /// </summary>
        private System.Windows.Media.ImageSource m_NationFlag;

        /// <summary>
        /// National  flag of each language .
        /// </summary>
        public System.Windows.Media.ImageSource NationFlag
        {
            get { return m_NationFlag; }
            set { m_NationFlag = value; }
        }
        /// <summary>
        /// Short code string; nothing here checks its form or case.
        /// </summary>
        private string m_NationStr;

        /// <summary>
        /// National alphabet of each language ,
        /// Such as English :EN;      Chinese :CN  and so on.
        /// </summary>
        public string NationStr
        {
            get { return m_NationStr; }
            set { m_NationStr = value; }
        }

        /// <summary>
        /// The only constructor assigns this field, so the Visible set here is always replaced by
        /// the caller's value.
        /// </summary>
        private System.Windows.Visibility m_IsVisible = System.Windows.Visibility.Visible;
        /// <summary>
        /// Get or set wheather the menu item displays.
        /// </summary>
        public System.Windows.Visibility IsVisible
        {
            get { return m_IsVisible; }
            set { m_IsVisible = value; }
        }
        /// <summary>
        /// All four values must be supplied. The constructor writes the fields directly without
        /// checks, so a null name, code or flag is stored as given.
        /// </summary>
        public LanuageInfo(string nationLanguage, string nationStr, System.Windows.Media.ImageSource nationFlag, System.Windows.Visibility isVisible)
        {
            this.m_NationLanguage = nationLanguage;
            this.m_NationStr = nationStr;
            this.m_NationFlag = nationFlag;
            this.m_IsVisible = isVisible;
        }
    }

}
