/*
 * Passes a bound value when its text is a whole number from 0 to 255, written without a sign or
 * leading zeros. Otherwise it fails with an error message read from the application resources when
 * the rule is created.
 */
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Controls;

namespace Net.DalbeTor.SOLLETIX.Datapage.HelperLib
{
    public class StringToColorIntValidationRule : ValidationRule
    {
        /// <summary>
        /// エラー表示文字列
        /// </summary>
        private string _errorMessage = DPApplication.GetAppResource("strErrorColorValue");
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

            if (!isColorIntNum(checkString))
            {
                result = new ValidationResult(false, this.ErrorMessage);
            }

            return result;
        }

        private bool isColorIntNum(string numStr)
        {
            // The alternatives cover 100–199, 200–249, 250–255, 10–99 and 0–9. So "7", "42" and
            // "255" pass, while "256", "007", "-1" and "" fail.
            string pattern = @"^([1]{1}[0-9]{1}[0-9]{1}|[2]{1}[0-4]{1}[0-9]{1}|[2]{1}[5]{1}[0-5]{1}|[1-9]{1}[0-9]{1}|[0-9]{1})$";
            Regex rFormat = new Regex(pattern);

            if (rFormat.IsMatch(numStr))
            {
                return true;
            }
            return false;
        }
    }

}
