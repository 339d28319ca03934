using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Windows;
using System.Windows.Media.Media3D;
using System.Windows.Media.Animation;
using System.ComponentModel;
using System.Runtime.CompilerServices;


namespace Net.DalbeTor.SOLLETIX.Datapage.HelperLib
{
    /// <summary>
    /// Report setting to save as PDF or Excel or DPExpert Report Viewer
    /// </summary>
    public class ReportSettings : INotifyPropertyChanged
    {               
        #region INotifyPropertyChanged Members
        /// <summary>
        /// Occurs when the property value has changed on GUI.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Sends the property changed on GUI.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        private void SendPropertyChanged(string propertyName)
        {
            // With no subscribers the event is null, and nothing is raised.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="ReportSettings"/> class.
        /// </summary>
        /// <param name="bShowRequireOutOfTolInfoCheckBox">if FALSE to hide Require Out Of Tol Info Option</param>
        public ReportSettings(bool bShowRequireOutOfTolInfoCheckBox)
        {
            // The constructor is the only place this flag is set, because the property has no
            // setter.
            _isShowRequireOutOfTolInfoCheckBox = bShowRequireOutOfTolInfoCheckBox;
        }
        #endregion

        #region Member Variables

        private bool _isSavedAsXPS;
        private bool _isSavedAsExcel;
        private bool _isNotifiedByEmail;
        private bool _isShowRequireOutOfTolInfoCheckBox;
        private string customExcelConfigFileName = string.Empty;

        private string _directoryForSavingReports = "Reports from ReportDelivery";

        /// <summary>
        /// PDF and report-viewer output are on by default, and XPS and Excel are off, the same as
        /// the defaults Load uses.
        /// </summary>
        private bool _isSavedAsPDF = true;
        private bool _isSavedAsReportViewer = true;

        /// <summary>
        /// Only the getter exposes this object, so callers change its contents but never replace
        /// the instance. Load and Save pass it the same ReportSettings element.
        /// </summary>
        private EmailRecipient _recipient = new EmailRecipient();

        // Excel Report Types
        private List<TextReportTypes> _excelReportTypeList = new List<TextReportTypes>();

        // xbarR report
        private string _selectedCNC = string.Empty;
        private DateTime _selectedMonth = DateTime.Now;
        /// <summary>
        /// The default subgroup size of 3 matches the fallback in Load.
        /// </summary>
        private int _subSize = 3;
        private string _verifier = string.Empty;
        private bool _enableShift = true;
        /// <summary>
        /// The shift times are plain strings, and nothing here checks that they parse as times.
        /// </summary>
        private string _dayShiftStart = "7:30";
        private string _dayShiftEnd = "19:30";

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the directory name for saving reports.
        /// </summary>
        /// <value>The directory name for saving reports.</value>
        public string DirectoryForSavingReports
        {
            // Reading this property calls DPApplication.ForceCreateDirectory on every access, not
            // just returning the stored name.
            get { return DPApplication.ForceCreateDirectory(_directoryForSavingReports); }
            set
            {
                _directoryForSavingReports = value;
                SendPropertyChanged("DirectoryForSavingReports");
            }
        }

        /// <summary>
        /// Gets or sets the is notified by e-mail.
        /// </summary>
        /// <value>The is notified by e-mail.</value>
        public bool IsNotifiedByEmail
        {
            get { return _isNotifiedByEmail; }
            set
            {
                _isNotifiedByEmail = value;
                SendPropertyChanged("IsNotifiedByEmail");
            }
        }

        /// <summary>
        /// Gets or sets the is saved as PDF.
        /// </summary>
        /// <value>The is saved as PDF.</value>
        public bool IsSavedAsPDF
        {
            get { return _isSavedAsPDF; }
            set
            {
                _isSavedAsPDF = value;
                SendPropertyChanged("IsSavedAsPDF");
            }
        }

        /// <summary>
        /// Gets or sets the is saved as XPS
        /// </summary>
        public bool IsSavedAsXPS
        {
            get { return _isSavedAsXPS; }
            set
            {
                _isSavedAsXPS = value;
                SendPropertyChanged("IsSavedAsXPS");
            }
        }
        
        /// <summary>
        /// Gets or sets the is saved as report viewer.
        /// </summary>
        /// <value>The is saved as report viewer.</value>
        public bool IsSavedAsReportViewer
        {
            get { return _isSavedAsReportViewer; }
            set
            {
                _isSavedAsReportViewer = value;
                SendPropertyChanged("IsSavedAsReportViewer");
            }
        }

        /// <summary>
        /// Gets or sets the is saved as excel.
        /// </summary>
        /// <value>The is saved as excel.</value>
        public bool IsSavedAsExcel
        {
            get { return _isSavedAsExcel; }
            set
            {
                _isSavedAsExcel = value;
                SendPropertyChanged("IsSavedAsExcel");
            }
        }

        /// <summary>
        /// Gets the recipient e-mail.
        /// </summary>
        /// <value>The recipient.</value>
        public EmailRecipient Recipient
        {
            get { return _recipient; }
        }

        /// <summary>
        /// Gets a value indicating whether show Require Out Of Tol Info CheckBox.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if a value indicating whether show Require Out Of Tol Info CheckBox; otherwise, <c>false</c>.
        /// </value>
        public bool IsShowRequireOutOfTolInfoCheckBox
        {
            get { return _isShowRequireOutOfTolInfoCheckBox; }
        }

        /// <summary>
        /// Gets the excel ,list of the type of Excel files generated by ReportDelivery.
        /// </summary>
        /// <value>
        /// type of Excel files generated by ReportDelivery.
        /// </value>
        public List<TextReportTypes> ExcelReportTypeList
        {
            // Only the getter exposes this list, so callers edit the same instance in place. Load
            // clears and refills it rather than replacing it.
            get { return _excelReportTypeList; }
        }

        #region xbarR related
        /// <summary>
        /// Gets or sets the name of the selected CNC.
        /// </summary>
        /// <value>The name of the selected CNC.</value>
        public string SelectedCNC
        {
            get { return _selectedCNC; }
            set
            {
                _selectedCNC = value;
                SendPropertyChanged("SelectedCNC");
            }
        }

        /// <summary>
        /// Gets or sets the selected month.
        /// </summary>
        /// <value>The selected month.</value>
        public DateTime SelectedMonth
        {
            get { return _selectedMonth; }
            set
            {
                _selectedMonth = value;
                SendPropertyChanged("SelectedMonth");
            }
        }

        /// <summary>
        /// Gets or sets the size of the sub.
        /// </summary>
        /// <value>The size of the sub.</value>
        public int SubSize
        {
            get { return _subSize; }
            set
            {
                _subSize = value;
                SendPropertyChanged("SubSize");
            }
        }

        /// <summary>
        /// Gets or sets the name of the verifier.
        /// </summary>
        /// <value>The name of the verifier.</value>
        public string Verifier
        {
            get { return _verifier; }
            set
            {
                _verifier = value;
                SendPropertyChanged("Verifier");
            }
        }

        /// <summary>
        /// Gets or sets the enable shift.
        /// </summary>
        /// <value>The enable shift.</value>
        public bool EnableShift
        {
            get { return _enableShift; }
            set
            {
                _enableShift = value;
                SendPropertyChanged("EnableShift");
            }
        }

        /// <summary>
        /// Gets or sets the day shift start 07:30.
        /// </summary>
        /// <value>The day shift start.</value>
        public string DayShiftStart
        {
            get { return _dayShiftStart; }
            set
            {
                _dayShiftStart = value;
                SendPropertyChanged("DayShiftStart");
            }
        }

        /// <summary>
        /// Gets or sets the day shift end 19:30.
        /// </summary>
        /// <value>The day shift end.</value>
        public string DayShiftEnd
        {
            get { return _dayShiftEnd; }
            set
            {
                _dayShiftEnd = value;
                SendPropertyChanged("DayShiftEnd");
            }
        }
        #endregion

        /// <summary>
        /// Gets or sets the file name of the custom Excel configuration.
        /// </summary>
        public string CustomExcelConfigFileName
        {
            get { return customExcelConfigFileName; }
            set 
            { 
                customExcelConfigFileName = value;
                SendPropertyChanged("CustomExcelConfigFileName");
            }
        }
        #endregion

        #region Load and Save
        /// <summary>
        /// Loads the setting from XML
        /// </summary>
        /// <param name="root"></param>
        public void Load(XElement root)
        {
            try
            {
                // With no root, every current value is kept and nothing is read.
                if (root == null)
                    return;

                XElement el = root.RetrieveElement("ReportSettings");

                // Each setter below raises PropertyChanged, so a load notifies bindings once per
                // property.
                DirectoryForSavingReports = el.ReadAttributeValue("DirectoryForSavingFile", "Value", "Reports from ReportDelivery");
                // These fallbacks match the field initialisers, so a missing entry gives the same
                // value as a new instance.
                IsSavedAsPDF = el.ReadAttributeValueAsBool("IsSavedAsPDF", "Value", true);   //default is true
                IsSavedAsXPS = el.ReadAttributeValueAsBool("IsSavedAsXPS", "Value", false);
                IsSavedAsReportViewer = el.ReadAttributeValueAsBool("IsSavedAsReportViewer", "Value", true);   //default is true
                IsSavedAsExcel = el.ReadAttributeValueAsBool("IsSavedAsExcel", "Value", false);
                IsNotifiedByEmail = el.ReadAttributeValueAsBool("IsNotifiedByEmail", "Value", false);
                CustomExcelConfigFileName = el.ReadAttributeValue("CustomExcelConfigFileName", "Value", string.Empty);

                #region load excel types
                _excelReportTypeList.Clear();

                XElement excelEl = el.RetrieveElement("ExcelReportTypes");

                // The loop reads Type0 through TypeN-1, where N is the number of child nodes, so
                // the names must stay contiguous from zero. Save guarantees this by clearing the
                // element and writing the list in order.
                for (int i = 0; i < excelEl.Nodes().Count(); i ++)
                {
                    string excelTypeStr = excelEl.ReadAttributeValue("Type" + i.ToString(), "Value", TextReportTypes.None.ToString());

                    // An unknown name is passed TextReportTypes.None as its fallback, so one bad
                    // entry still adds an item and keeps the list length equal to the node count.
                    _excelReportTypeList.Add((TextReportTypes)DPApplication.ParseEnum(typeof(TextReportTypes), excelTypeStr, TextReportTypes.None, true));
                }
                #endregion

                // xbarR
                XElement xbarREl = el.RetrieveElement("XBarROptions");
                SelectedCNC = xbarREl.ReadAttributeValue("SelectedCNC", "Value", string.Empty);
                // The month is written with DateTime.ToString() and read back with DateTime.Parse,
                // both under the current culture. The file reads back only where that culture
                // parses the format it was written in.
                SelectedMonth = DateTime.Parse(xbarREl.ReadAttributeValue("SelectedMonth", "Value", DateTime.Now.ToString()));
                SubSize = xbarREl.ReadAttributeValueAsInt("SubSize", "Value", 3);
                Verifier = xbarREl.ReadAttributeValue("Verifier", "Value", string.Empty);
                EnableShift = xbarREl.ReadAttributeValueAsBool("EnableShift", "Value", true);
                DayShiftStart = xbarREl.ReadAttributeValue("DayShiftStart", "Value", "7:30");
                DayShiftEnd = xbarREl.ReadAttributeValue("DayShiftEnd", "Value", "19:30");

                // The recipient reads from the ReportSettings element itself, not from a child of
                // it.
                Recipient.Load(el);
            }
            catch (Exception ex)
            {
                ExceptionHandler.ThrowException(ex);
            }
            finally
            {
                // Runs after Recipient.Load and even when loading throws, so listeners of the
                // e-mail flag are notified once more in both cases.
                SendPropertyChanged("IsNotifiedByEmail");
            }
        }

        /// <summary>
        /// Saves the settings to XML.
        /// </summary>
        /// <param name="root">The root.</param>
        public void Save(XElement root)
        {
            // With no root, nothing is written and the existing XML stays unchanged.
            if (root == null)
                return;

            XElement el = root.RetrieveElement("ReportSettings");

            #region root properties
            // The backing field is written, not the property, because the getter returns the
            // result of DPApplication.ForceCreateDirectory rather than the name as entered.
            el.RetrieveElement("DirectoryForSavingFile").SetAttributeValue("Value", _directoryForSavingReports);
            el.RetrieveElement("IsSavedAsPDF").SetAttributeValue("Value", _isSavedAsPDF.ToString());
            el.RetrieveElement("IsSavedAsXPS").SetAttributeValue("Value", _isSavedAsXPS.ToString());
            el.RetrieveElement("IsSavedAsReportViewer").SetAttributeValue("Value", _isSavedAsReportViewer.ToString());
            el.RetrieveElement("IsSavedAsExcel").SetAttributeValue("Value", _isSavedAsExcel.ToString());
            el.RetrieveElement("IsNotifiedByEmail").SetAttributeValue("Value", _isNotifiedByEmail.ToString());
            el.RetrieveElement("CustomExcelConfigFileName").SetAttributeValue("Value", customExcelConfigFileName);

            #region set excel types
            XElement excelEl = el.RetrieveElement("ExcelReportTypes");

            // Clearing first keeps entries from a longer earlier list out of the file. With three
            // saved types and then two, a stale Type2 would otherwise survive and be loaded back.
            excelEl.RemoveNodes();
            for (int i = 0; i < _excelReportTypeList.Count; i ++)
            {
                excelEl.RetrieveElement("Type" + i.ToString()).SetAttributeValue("Value", _excelReportTypeList[i].ToString());
            }
            #endregion

            #endregion

            // xbarR
            XElement xbarREl = el.RetrieveElement("XBarROptions");
            xbarREl.RetrieveElement("SelectedCNC").SetAttributeValue("Value", _selectedCNC);
            // Must stay in the same culture-dependent format that Load hands to DateTime.Parse.
            xbarREl.RetrieveElement("SelectedMonth").SetAttributeValue("Value", _selectedMonth.ToString());
            xbarREl.RetrieveElement("SubSize").SetAttributeValue("Value", _subSize.ToString());
            xbarREl.RetrieveElement("Verifier").SetAttributeValue("Value", _verifier);
            xbarREl.RetrieveElement("EnableShift").SetAttributeValue("Value", _enableShift.ToString());
            xbarREl.RetrieveElement("DayShiftStart").SetAttributeValue("Value", _dayShiftStart);
            xbarREl.RetrieveElement("DayShiftEnd").SetAttributeValue("Value", _dayShiftEnd);

            // The recipient writes into the same element that Load later passes to Recipient.Load.
            _recipient.Save(el);
        }
        #endregion

    }

    /// <summary>
    /// This is a simple custom class that derives from the AnimationTimeline class. This
    /// class applies an animation to a GridLength value.
    /// </summary>
    public class GridLengthAnimation : AnimationTimeline
    {
        #region Properties

        /// <summary>
        /// From
        /// </summary>
        public static readonly DependencyProperty FromProperty =
            DependencyProperty.Register(
                "From",
                typeof(GridLength),
                typeof(GridLengthAnimation));
        /// <summary>
        /// To
        /// </summary>
        public static readonly DependencyProperty ToProperty =
            DependencyProperty.Register(
                "To",
                typeof(GridLength),
                typeof(GridLengthAnimation));

        /// <summary>
        /// Target Property Type
        /// </summary>
        public override Type TargetPropertyType
        {
            get
            {
                // Tells the animation system this timeline may only target GridLength properties,
                // such as a column width or row height.
                return typeof(GridLength);
            }
        }

        /// <summary>
        /// From
        /// </summary>
        public GridLength From {
            get
            {
                return (GridLength)GetValue(FromProperty);
            }
            set
            {
                SetValue(FromProperty, value);
            }
        }

        /// <summary>
        /// To
        /// </summary>
        public GridLength To {
            get
            {
                return (GridLength)GetValue(ToProperty);
            }
            set
            {
                SetValue(ToProperty, value);
            }
        }

        /// <summary>
        /// Creates the instance core.
        /// </summary>
        /// <returns>DependencyObject</returns>
        protected override Freezable CreateInstanceCore()
        {
            // Freezable needs this factory to create new instances when the animation is cloned or
            // frozen.
            return new GridLengthAnimation();
        }

        #endregion

        /// <summary>
        /// Gets the current value.
        /// </summary>
        /// <param name="defaultOriginValue">The default origin value.</param>
        /// <param name="defaultDestinationValue">The default destination value.</param>
        /// <param name="animationClock">The animation clock.</param>
        /// <returns></returns>
        public override object GetCurrentValue(object defaultOriginValue,
                object defaultDestinationValue, AnimationClock animationClock)
        {
            double fromVal, toVal;

            // Only the numeric parts of From and To are used, and the result is always Star. A
            // pixel or Auto length therefore animates as a star length, and the default origin and
            // destination values are ignored.
            fromVal = ((GridLength)GetValue(FromProperty)).Value;
            toVal = ((GridLength)GetValue(ToProperty)).Value;

            // Both branches are the same linear interpolation from From to To. With From 1 and To
            // 3 at progress 0.25 the result is 1.5, and with From 3 and To 1 it is 2.5.
            if (fromVal > toVal)
                return new GridLength((1 - animationClock.CurrentProgress.Value) *
                       (fromVal - toVal) + toVal, GridUnitType.Star);
            else
                return new GridLength(animationClock.CurrentProgress.Value *
                   (toVal - fromVal) + fromVal, GridUnitType.Star);
        }
    }
}
