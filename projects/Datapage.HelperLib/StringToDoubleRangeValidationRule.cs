/*
 * Passes a bound value when its trimmed text parses as a number within MinValue and MaxValue, both
 * bounds inclusive. On failure it also clears the static Result flag that every instance shares.
 */
using System.Globalization;
using System.Windows.Controls;

namespace Net.DalbeTor.SOLLETIX.Datapage.HelperLib
{
    public class StringToDoubleRangeValidationRule : ValidationRule
    {
        /// <summary>
        /// エラー表示文字列
        /// </summary>
        private string _errorMessage = DPApplication.GetAppResource("strErrorInputNumber");
        /// <summary>
        /// Read-only. The message is read from the application resources when the rule is created.
        /// </summary>
        public string ErrorMessage
        {
            get { return _errorMessage; }
        }

        private double _maxValue = double.MaxValue;
        public double MaxValue
        {
            get { return _maxValue; }
            set { _maxValue = value; }
        }

        /// <summary>
        /// With the defaults of -1.0 and double.MaxValue, "5" passes and "-2" fails.
        /// </summary>
        private double _minValue = -1.0;
        public double MinValue
        {
            get { return _minValue; }
            set { _minValue = value; }
        }

        /// <summary>
        /// Static, so one flag is shared by all instances. Validate here only sets it to false and
        /// never back to true.
        /// </summary>
        private static bool _result = true;
        public static bool Result
        {
            get { return _result; }
            set { _result = value; }
        }

        /// <summary>
        /// ValidationRule メソッド定義
        /// </summary>
        /// <param name="value">入力値</param>
        /// <param name="cultureInfo">カルチャー情報</param>
        /// <returns>エラーの有無が格納されたValidationResult</returns>
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            //エラーチェック結果用の変数を準備
            ValidationResult result = new ValidationResult(true, null);

            string checkString = (value ?? string.Empty).ToString();

            if (checkString == null)
                checkString = string.Empty;

            if (!IsValueWithinRange(checkString, _minValue, _maxValue, cultureInfo))
            {
                result = new ValidationResult(false, this.ErrorMessage);
                Result = false;
            }

            return result;
        }

        /// <summary>
        /// Public and static, so code can run the same range test without a rule instance.
        /// </summary>
        public static bool IsValueWithinRange(string numStr, double minValue, double maxValue, CultureInfo cultureInfo)
        {
            double value = 0.0;
            // Parsing uses CurrentUICulture with NumberStyles.Any, so thousands separators,
            // currency symbols and exponents are accepted. The cultureInfo argument plays no part
            // in the parse. Text that does not parse returns false before the bounds are compared.
            if (double.TryParse(numStr.Trim(), NumberStyles.Any, CultureInfo.CurrentUICulture, out value) && value >= minValue && value <= maxValue)
            {
                return true;
            }
            return false;
        }
    }
}
