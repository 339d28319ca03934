/*
 * Defines a registry-backed group of general settings. Each setting is a typed RegistryValue with
 * a key and a default, created and added to the inherited Values collection when an instance is
 * built. Both constructors run Initialize, so standalone and owned instances carry the same eleven
 * entries in the same order. Static lists of offered date and time formats, each paired with
 * sample text, are built once by the static constructor and shared by every instance.
 */
using System.Collections.Generic;

namespace Net.DalbeTor.SOLLETIX.Datapage.HelperLib
{
    public class SystemGeneralParameters : DPRegister
    {
        #region パラメータ定義
        private RegistryValue<string> _regCompanyName;
        /// <summary>
        /// Each setting is exposed through a getter-only property, so outside code can change a
        /// setting's value but cannot swap out the object held in Values.
        /// </summary>
        public RegistryValue<string> RegCompanyName
        {
            get { return _regCompanyName; }
        }

        private RegistryValue<int> _regDecimals;
        public RegistryValue<int> RegDecimals
        {
            get { return _regDecimals; }
        }

        private RegistryValue<Units> _regCurrentUnit;
        public RegistryValue<Units> RegCurrentUnit
        {
            get { return _regCurrentUnit; }
        }

        private RegistryValue<string> _regDateDisplayFormat;
        public RegistryValue<string> RegDateDisplayFormat
        {
            get { return _regDateDisplayFormat; }
        }

        private RegistryValue<string> _regTimeDisplayFormat;
        public RegistryValue<string> RegTimeDisplayFormat
        {
            get { return _regTimeDisplayFormat; }
        }

        private RegistryValue<double> _regFontSize;
        public RegistryValue<double> RegFontSize
        {
            get { return _regFontSize; }
        }

        private RegistryValue<bool> _regShowSaveAsExcelDialog;
        public RegistryValue<bool> RegShowSaveAsExcelDialog
        {
            get { return _regShowSaveAsExcelDialog; }
        }

        private RegistryValue<double> _regCopyImageWidth;
        public RegistryValue<double> RegCopyImageWidth
        {
            get { return _regCopyImageWidth; }
        }

        private RegistryValue<double> _regCopyImageHeight;
        public RegistryValue<double> RegCopyImageHeight
        {
            get { return _regCopyImageHeight; }
        }

        private RegistryValue<bool> _regAutoLockSystem;
        public RegistryValue<bool> RegAutoLockSystem
        {
            get { return _regAutoLockSystem; }
        }

        private RegistryValue<int> _regAutoLockSystemTimeOut;
        public RegistryValue<int> RegAutoLockSystemTimeOut
        {
            get { return _regAutoLockSystemTimeOut; }
        }
        #endregion

        public SystemGeneralParameters()
            : base()
        {
            Initialize();
        }

        /// <summary>
        /// The owner and key are handed to the base class before Initialize runs, so the base is
        /// set up before any values are added.
        /// </summary>
        public SystemGeneralParameters(DPRegister owner, string key)
            : base(owner, key)
        {
            Initialize();
        }

        /// <summary>
        /// Each line assigns the field and adds the same object to Values in one expression. The
        /// typed property and the collection therefore refer to one instance.
        /// </summary>
        private void Initialize()
        {
            // Each RegistryValue receives this register, a key string and a default of its type
            // argument.
            Values.Add(_regCompanyName = new RegistryValue<string>(this, "CompanyName", "Example Measurement Co."));
            Values.Add(_regDecimals = new RegistryValue<int>(this, "Decimals", 4));
            Values.Add(_regCurrentUnit = new RegistryValue<Units>(this, "CurrentUnit", Units.Inch));
            Values.Add(_regDateDisplayFormat = new RegistryValue<string>(this, "DateDisplayFormat", "yyyy/MM/dd"));
            Values.Add(_regTimeDisplayFormat = new RegistryValue<string>(this, "TimeDisplayFormat", "HH:mm:ss"));

            Values.Add(_regFontSize = new RegistryValue<double>(this, "FontSize", 12.0));

            Values.Add(_regShowSaveAsExcelDialog = new RegistryValue<bool>(this, "ShowSaveAsExcelDialog", true));
            Values.Add(_regCopyImageWidth = new RegistryValue<double>(this, "CopyImageWidth", 640.0));
            Values.Add(_regCopyImageHeight = new RegistryValue<double>(this, "CopyImageHeight", 480.0));

            Values.Add(_regAutoLockSystem = new RegistryValue<bool>(this, "AutoLockSystem", false));
            Values.Add(_regAutoLockSystemTimeOut = new RegistryValue<int>(this, "AutoLockSystemTimeOut", 30));
        }

        public string DateTimeDisplayFormat
        {
            // Joins the two current formats with a space. With the defaults this gives "yyyy/MM/dd
            // HH:mm:ss".
            get { return this.RegDateDisplayFormat.Value + " " + this.RegTimeDisplayFormat.Value; }
        }

        #region 日付・時刻表示形式リスト
        static private List<DateTimeFormat> _dateDisplayFormatList;
        static private List<DateTimeFormat> _timeDisplayFormatList;

        /// <summary>
        /// Runs once, before the type is first used, so both lists exist before any instance or
        /// static property reads them.
        /// </summary>
        static SystemGeneralParameters()
        {
            _dateDisplayFormatList = new List<DateTimeFormat>();
            _timeDisplayFormatList = new List<DateTimeFormat>();

            // Each entry pairs a format string with sample text in that format. Six date formats
            // and three time formats are offered, and the defaults set in Initialize are among
            // them.
            _dateDisplayFormatList.Add(new DateTimeFormat("yyyy/MM/dd", "2009/12/31"));
            _dateDisplayFormatList.Add(new DateTimeFormat("MM/dd/yyyy", "12/31/2009"));
            _dateDisplayFormatList.Add(new DateTimeFormat("dd/MM/yyyy", "31/12/2009"));
            _dateDisplayFormatList.Add(new DateTimeFormat("yyyy-MM-dd", "2009-12-31"));
            _dateDisplayFormatList.Add(new DateTimeFormat("MM-dd-yyyy", "12-31-2009"));
            _dateDisplayFormatList.Add(new DateTimeFormat("dd-MM-yyyy", "31-12-2009"));

            _timeDisplayFormatList.Add(new DateTimeFormat("HH:mm", "23:59"));
            _timeDisplayFormatList.Add(new DateTimeFormat("HH:mm:ss", "23:59:59"));
            _timeDisplayFormatList.Add(new DateTimeFormat("HH-mm-ss", "23-59-59"));
        }

        /// <summary>
        /// The same List object is returned on every call. A caller that adds or removes entries
        /// changes what every later caller sees.
        /// </summary>
        static public List<DateTimeFormat> DateDisplayFormatList
        {
            get { return _dateDisplayFormatList; }
        }

        static public List<DateTimeFormat> TimeDisplayFormatList
        {
            get { return _timeDisplayFormatList; }
        }
        #endregion
    }
}
