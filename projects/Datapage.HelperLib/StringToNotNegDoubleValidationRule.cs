/*
 * Passes a bound value whose text is an unsigned decimal number. The number may have an optional
 * leading plus sign and uses the current UI culture's currency decimal separator. Otherwise it
 * fails with the resource error message.
 */
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Controls;

namespace Net.DalbeTor.SOLLETIX.Datapage.HelperLib
{
    public class StringToNotNegDoubleValidationRule : ValidationRule
    {
        /// <summary>
        /// エラー表示文字列
        /// </summary>
        private string _errorMessage = DPApplication.GetAppResource("strErrorInputNumber");
        public string ErrorMessage
        {
            get { return _errorMessage; }
            set { _errorMessage = value; }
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

            if (!isNotNegNum(checkString))
            {
                result = new ValidationResult(false, this.ErrorMessage);
            }

            return result;
        }

        private bool isNotNegNum(string numStr)   //正则表达式判断输入的是非负数
        {
            // The separator follows a backslash in the pattern, so it is matched literally.
            string NumberDecimalSeparator = CultureInfo.CurrentUICulture.NumberFormat.CurrencyDecimalSeparator;
            string StrPattern = @"^([+]?\d*\";
            string EndPattern = @"?\d*)$";
            // With "." as the separator the pattern is ^([+]?\d*\.?\d*)$. Then "3.5", "+2" and
            // ".5" pass, while "-1" and "1,5" fail. An empty value passes, because every part is
            // optional.
            string pattern = StrPattern + NumberDecimalSeparator + EndPattern;
            Regex rFormat = new Regex(pattern);

            if (rFormat.IsMatch(numStr))
            {
                return true;
            }
            return false;
        }
    }
}
