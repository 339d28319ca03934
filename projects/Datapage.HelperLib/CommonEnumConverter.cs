/*
 * Declares the enums used across the library for mirroring, pages, reports, charts, fit alignment,
 * output parameters, application and database kinds. There are no methods; other code stores,
 * compares and casts these values, so a member's numeric value matters wherever it is kept or
 * converted. Many sets number their members implicitly, so inserting a member shifts every later
 * value. Several sets declare aliases that share a value with an earlier member: they compare
 * equal to it, ToString may print either name, and a switch cannot list both. DimensionOutputTypes
 * is declared in the global namespace, while the rest are inside the HelperLib namespace.
 */
using System.Windows;
using System.Windows.Controls;
using System;

using System.Printing;

/// <summary>
/// Declared outside any namespace, so it is reachable without the HelperLib using directive. NONE
/// is 3, so default(DimensionOutputTypes) is STATS (0), not NONE.
/// </summary>
public enum DimensionOutputTypes
{
    STATS=0,
    REPORT=1,
    BOTH=2,
    NONE=3
}

namespace Net.DalbeTor.SOLLETIX.Datapage.HelperLib
{
    public enum MirrorTypes
    {
        None,
        SolletixItem,
        CAD,
        SectionCut,
        LeaderLine
    }

    public enum PagesType
    {
        Template,
        WebReport,
        ReportView,
    }

    /// <summary>
    /// None is 7, the last value, so an unset ReportTypes field holds ChartReport (0), not None.
    /// </summary>
    public enum ReportTypes
    {
        ChartReport = 0,
        TextReport = 1,
        CadReport = 2,
        SummaryReport = 3,
        MixedReport = 4,
        DataEditor = 5,
        CustomReport = 6,
        None = 7
    }

    public enum CADMirrorModes
    {
        None,
        XY,
        YZ,
        ZX,
    }

    public enum PageModeEnum
    {
        GenMode,
        ZoomMode,
    }

    public enum PageAddMode
    {
        ToFirst,
        ToEnd,
        NextToCurrentPage
    }

    /// <summary>
    /// The eight positions run clockwise from the top-left corner, and each value is its place in
    /// that round: LeftTop 0, RightBottom 4, LeftMiddle 7.
    /// </summary>
    public enum RectPointPos
    {
        LeftTop,
        TopMiddle,
        TopRight,
        RightMiddle,
        RightBottom,
        BottomMiddle,
        LeftBottom,
        LeftMiddle
    }

    /// <summary>
    /// None is 2, so default(MaxMinPointMode) is Max.
    /// </summary>
    public enum MaxMinPointMode
    {
        Max,
        Min,
        None,
    }

    public enum GRRCalcBase
    {
        AMERICAN = 0,
        EUROPEAN = 1
    }

    public enum GRRTestType
    {
        GRR = 0,
        CAPABILITY = 1,
        ANOVA = 2
    }

    public enum ChartHostMode
    {
        SingleGrid = 0,        // there is only one grid, addons could float in this grid
        MergedGrid = 1,        // there are same size grids on a row, addons float in these grids
        AssignedTemplate = 2, // there are different grids on a row, addons float in these grids
    }

    /// <summary>
    /// AUTO is an alias of Normal, so both have the value 0.
    /// </summary>
    public enum ChartHeaderMode
    {
        Normal = 0,
        NoChartTypeDisplay = 1,
        AUTO = Normal
    }

    public enum ColorLineMode
    {
        VWMode = 0,
        DimensionColorMode = 1,
        Line = 2,
        Zone = 3
    }

    public enum AxisOrientation
    {
        Both = 0,
        Plus,
        Minus
    }

    /// <summary>
    /// Values are explicit and listed out of numeric order: ComboFileName 1148 sits between
    /// LeftToolBar 1184 and ComboFileType 1136. Only the number identifies a member, so change
    /// values only together with the code that uses them.
    /// </summary>
    public enum ControlsID
    {
        ButtonOpen = 1,
        ButtonCancel = 2,
        ButtonHelp = 1038,
        GroupFolder = 1088,
        LabelFileType = 1089,
        LabelFileName = 1090,
        LabelLookIn = 1091,
        DefaultView = 1121,
        LeftToolBar = 1184,
        ComboFileName = 1148,
        ComboFileType = 1136,
        ComboFolder = 1137,
        CheckBoxReadOnly = 1040
    }

    public enum FitAlignmentType
    { 
        RotationAndTranslation = 0,
        RotationOnly = 1,
        TranslationOnly = 2,
        /// <summary>
        /// No member has the value 3, so casting 3 to FitAlignmentType gives an unnamed value that
        /// Enum.IsDefined rejects.
        /// </summary>
        UserDefined3D = 4
    }

    public enum FitAlignmentPlane
    {
        FeaturePlane = 0,
        XPlus = 1,
        XMinus = 2,
        YPlus = 3,
        YMinus = 4,
        ZPlus = 5,
        ZMinus = 6,
    }

    /// <summary>
    /// Numbered implicitly from eNONE 0 to eALL 7.
    /// </summary>
    public enum FitAlignmentConstraint
    {
        eNONE,
        eXONLY,
        eYONLY,
        eZONLY,
        eXANDY,
        eYANDZ,
        eZANDX,
        eALL,
    }


    public enum FitAlignmentMethod
    {
        LeastSquare = 0,
        VectorLeastSquare = 1,
        MinMax = 2,
        NoFit = 3
    }


    public enum ReportDisplayModes
    {
        Book = 0,
        Tiles = 1,
        General = 2
    }

    public enum ExceptionTypes
    {
        OutTol = 0,
        OutCtl = 1,
        Both = 2
    }

    public enum ApplyToMode
    {
        All = 0,  // Apply to all reports and templates
        CurrentReport = 1,
        CurrentPage = 2
    }

    public enum OptionSetTypes
    {
        None = 0,
        CalculationStyle = 1,
        TraceDefinition = 2,
        GeneralOption = 3,
        AssemblyQualifiedRateChart=4,
        VariableSet = 5
    }

    public enum ChartStyle
    {
        StandardStyle = 0,
        LabelStyle = 1,
    }

    public enum FrameLine
    {
        None = 0,
        Thin = 1,
        Thick = 2
    }

    public enum PaperOrientation
    {
        Portrait = 0,
        Landscape = 1,
    }

    public enum CategoryTypes
    {
        Common,
        ProductCategory,
        ProductModel,
    }

    public enum CorrdsPlane
    {
        XOY = 0,
        XOZ = 1,
        YOZ = 2,
    }
    public enum MapStyles
    {
        Fixed = 0,
        Trace,
        Skip
    }

    public enum TempateTypes
    {
        US,
        Asia,
        Europe   
    }

    [DoNotObfuscate]
    public enum FileDispositionTypes
    {
        MoveToDirectory = 0,
        Delete,
        RenameToExtension,
    }

    /// <summary>
    /// The last three names alias the first three: UpOfColumn 0, AboveColumn 1, BelowColumn 2.
    /// </summary>
    public enum ColumnValue
    {
        OnColumn = 0,
        OnTopOfColumn = 1,
        OnLabelsArea = 2,
        UpOfColumn = OnColumn,
        AboveColumn = OnTopOfColumn,
        BelowColumn = OnLabelsArea,
    }

    public enum OutConditions
    {
        Mean = 0,
        Any,
        Last, 
    }

    public enum ExcelOutType
    {
        Parameters = 0,
        Traces = 1,
        Statistics = 2,
    }

    public enum EnumExcelContent
    {
        SPCParam=0,
        Trace =1,
    }

    public enum OutputFormat
    {
        XPS=0,
        ReportViewer = 1,
        Excel = 2
    }

    /// <summary>
    /// Explicit and contiguous from Pr 0 to Cgk 35.
    /// </summary>
    public enum OutputParamTypes
    {
        Pr=0,
        Pp=1,
        Ppk=2,
        PcPercent=3,
        Cr=4,
        Cp=5,
        Cpk=6,      
        Nominal=7,
        LSL=8,
        USL=9,
        MeanDev=10,
        Mean=11,
        EstSigma=12,
        Sigma=13,
        Sigma3=14,
        Sigma6=15,           
        UCL=16,
        LCL=17,
        ActualLow=18,
        ActualHigh=19,
        EstLow=20,
        EstHigh=21,
        OutPercent=22,
        EstOutSpec=23,
        Samples=24,
        Quart25=25,
        Median=26,
        Quart75=27,
        Range=28,
        Skewness=29,
        Kurtosis=30,
        UpperTol = 31,
        LowerTol = 32,
        HighDev=33,
        Cg = 34,
        Cgk = 35
    }

    /// <summary>
    /// Numbered implicitly, so values differ from OutputParamTypes for the same names: Nominal is 2
    /// here and 7 there, Cg 36 here and 34 there. A cast between the two enums yields a different
    /// member, so convert them by name.
    /// </summary>
    public enum OutputSimpleParamTypes
    {
        PartName,
        Feat_Dim_VarName,
        Nominal,
        UpperTol,
        LowerTol,
        USL,
        LSL,
        Mean,
        Pr,
        Pp,
        Ppk,
        PcPercent,
        Cr,
        Cp,
        Cpk,
        MeanDev,
        SigmaEst,
        Sigma,
        Sigma3,
        Sigma6,
        UCL,
        LCL,
        ActualLow,
        ActualHigh,
        EstLow,
        EstHigh,
        OutPercent,
        EstOutSpec,
        Samples,
        Quart25,
        Median,
        Quart75,
        Range,
        Skewness,
        Kurtosis,
        HighDev,
        Cg,
        Cgk,
        /// <summary>
        /// The MeasData block covers 38 to 67: MeasDataN is 37 + N, so MeasData5 is 42.
        /// </summary>
        MeasData1,
        MeasData2,
        MeasData3,
        MeasData4,
        MeasData5,
        MeasData6,
        MeasData7,
        MeasData8,
        MeasData9,
        MeasData10,
        MeasData11,
        MeasData12,
        MeasData13,
        MeasData14,
        MeasData15,
        MeasData16,
        MeasData17,
        MeasData18,
        MeasData19,
        MeasData20,
        MeasData21,
        MeasData22,
        MeasData23,
        MeasData24,
        MeasData25,
        MeasData26,
        MeasData27,
        MeasData28,
        MeasData29,
        MeasData30,
        /// <summary>
        /// The Deviation block covers 68 to 97: DeviationN is 67 + N, so Deviation1 is 68 and
        /// Deviation30 is 97.
        /// </summary>
        Deviation1,
        Deviation2,
        Deviation3,
        Deviation4,
        Deviation5,
        Deviation6,
        Deviation7,
        Deviation8,
        Deviation9,
        Deviation10,
        Deviation11,
        Deviation12,
        Deviation13,
        Deviation14,
        Deviation15,
        Deviation16,
        Deviation17,
        Deviation18,
        Deviation19,
        Deviation20,
        Deviation21,
        Deviation22,
        Deviation23,
        Deviation24,
        Deviation25,
        Deviation26,
        Deviation27,
        Deviation28,
        Deviation29,
        Deviation30,
        /// <summary>
        /// The TransDate block covers 98 to 127: TransDateN is 97 + N, so TransDate30 is 127.
        /// </summary>
        TransDate1, 
        TransDate2,
        TransDate3,
        TransDate4,
        TransDate5,
        TransDate6, 
        TransDate7,
        TransDate8,
        TransDate9,
        TransDate10,
        TransDate11,
        TransDate12, 
        TransDate13,
        TransDate14,
        TransDate15,
        TransDate16,
        TransDate17,
        TransDate18, 
        TransDate19,
        TransDate20,
        TransDate21,
        TransDate22,
        TransDate23,
        TransDate24, 
        TransDate25,
        TransDate26,
        TransDate27,
        TransDate28,
        TransDate29,
        TransDate30
    }

    public enum SPCChartType
    {
        /// <summary>
        /// DefaultChart is -1, so default(SPCChartType) is RunChart (0), not DefaultChart.
        /// </summary>
        DefaultChart = -1,
        RunChart = 0,
        IndividualChart,
        SubgroupChart,
        HistogramChart,
        CumulativeProbabilityChart,
        ATTTestChart,
        TargetIndividualChart,
        TargetGroupChart,
        ParetoVariableChart,
        Pareto6SigmaChart,
        BarWhiskerChart,
        MultiChart,
        NormalVariableType1,
        NormalVariableType2,
        NormalVariableType3,
        NormalFeatureType1,
        SummaryColumnChart,
        MultiDeviationLabel,
        StatisticsAndCapabilityChart,
        ProcessReport,
        MultiRunChart,
        SingleDeviationLabel,
        NormalFeatureType2,
        QualifiedRateChart,
        QualifiedRateIndividualChart,
        MultiDeviationColumnChart,
        CustomLabel,
        RightFirstTimeChart,
        ProfilePointChart,
        NGDetailsChart,
        DorberioDeviationChart,
        NormalFeatureType3,
        MeasurementDeviationChart,
        DeviationColumnChart,
        ColumnChart,
        LineChart,
        /// <summary>
        /// AssemblyQualifiedRateChart is 36, and the SPC names after it take 37 to 41 implicitly; a
        /// chart added above them moves SPCNOCHART to 38 and shifts the rest.
        /// </summary>
        AssemblyQualifiedRateChart,
        // Names the chart handlers use: the slots of the multi chart, and the chart families of
        // the control-rule tests.
        SPCNOCHART,
        SPCXBARCHART,
        SPCRANGECHART,
        SPCHISTOCHART,
        SPCSIGMACHART,
        /// <summary>
        /// SubGroupChart and enmAverageAndRange both equal SubgroupChart (2), and
        /// enmIndividualOrMatrix equals IndividualChart (1).
        /// </summary>
        SubGroupChart = SubgroupChart,
        enmAverageAndRange = SubgroupChart,
        enmIndividualOrMatrix = IndividualChart,
    }

    public enum INDChartType
    {
        /// <summary>
        /// XMR is -1 and the next members count up from 0: XMR_2 0, XMR_3 1, XR 2, XrPr_PR 3.
        /// default(INDChartType) is therefore XMR_2, not XMR.
        /// </summary>
        XMR = -1, XMR_2 = 0, XMR_3,
        XR,
        XrPr_PR,
        // Names the chart handlers use for the same kinds.
        MOVING_RANGE = XMR_3,
        SUBGROUP = XMR_2,
        INDIVIDUAL = XR,
    }

    public enum SUBChartType
    {
        XBarR = 0,
        XBarS,
        XTildeR,
        XT_S,
        XT_SD,
        // Names the chart handlers use for the same kinds.
        MeanChart = XBarR,
        XBAR_R = XBarR,
        SigmaChart = XBarS,
        XBAR_S = XBarS,
        SIGMA = XBarS,
        GordonProchownikChart = XBarS,
        MedianChart = XTildeR,
        MEDIAN = XTildeR,
        LottAssaressonChart = XTildeR,
    }

    public enum SplittedParts
    {
        Main,
        Rest
    }

    public enum SplittedOrientation
    {
        Left,
        Right
    }

    // Defines how the datasource of chart comes.
    public enum DatasourceTypes
    {
        /// <summary>
        /// None is -1, so an unset DatasourceTypes field holds Feature_Variable (0), not None.
        /// </summary>
        None = -1,
        Feature_Variable,
        Dimension_Variable,
        Feature,
        Dimension,
    }

    public enum ChartTypeArea
    {
        CadReport,
        ChartReport,
        Both
    }

    public enum ChartDataSourceType
    {
        None,
        Variable,
        FeatureOrDimension,
        Both
    }

    /// <summary>
    /// Explicit values 0 to 18; a new application kind needs its own unused number.
    /// </summary>
    public enum DPApplicationType
    {
        None = 0,
        DPPlusDeskTop = 1,
        DPPlusBrowser = 2,
        ReportViewerDeskTop = 3,
        ReportViewerBrowser = 4,
        TemplateBuilderDeskTop = 5,
        TemplateBuilderBrowser = 6,
        DataMonitor = 7,
        DataGaugeBrowser = 8,
        DataGaugeDesktop = 9,
        ErrorReport = 10,
        DataImporter = 11,
        ReportDelivery = 12,
        DataPageStats = 13,
        WebReportServiceSetting = 14,
        SettingsEditor = 15,
        RuleManager = 16,
        BasicRail = 17,
        DatapageMobileSPC = 18
    }

    public enum DPDatabaseType
    {
        LocalDatabaseFile = 0,
        LocalInstance = 1,
        RemoteInstance = 2,
        ODBCDSN = 3
    }

    public enum DPFileType
    {
        ReportTemplate = 0,
        SavedReport = 1,
        WebReport = 2,
        WebReportFile = 3
    }

    public enum DPSerializeMode
    {
        Save = 0,
        Load = 1
    }

    public enum LabelTemplateTypes
    {
        HeaderAndFooter = 0,
        Variable = 1,
        Feature = 2,
        Dimension = 3
    }

    public enum ShapeTextBox
    {
        Ellipse = 0,
        Rectangle = 1
    }

    public enum SoundsCategory
    {
        Minimize = 0,
        Restore = 1,
        CriticalStop = 2,
        Error = 3,
        NavigationStart = 4,
        Shutdown = 5
    }

}
