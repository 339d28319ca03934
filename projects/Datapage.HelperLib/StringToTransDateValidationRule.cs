/*
 * Passes a bound value whose text is exactly three digits following a fixed pattern. Otherwise it
 * fails with an error message read from the application resources when the rule is created.
 */
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Controls;

namespace Net.DalbeTor.SOLLETIX.Datapage.HelperLib
{
    public class StringToTransDateValidationRule : ValidationRule
    {
        /// <summary>
        /// エラー表示文字列
        /// </summary>
        private string _errorMessage = DPApplication.GetAppResource("strErrorInputNumber");
        public string ErrorMessage
        {
            // Read-only, since there is no setter to change the message.
            get { return _errorMessage; }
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

            if (!isTransDateNum(checkString))

            {
                result = new ValidationResult(false, this.ErrorMessage);
            }

            return result;
        }

        private bool isTransDateNum(string numStr)
        {
            // The first digit must be 1 or 2, and the second and third must be 0–5. So "100",
            // "125" and "255" pass, while "160", "99", "300" and "" fail.
            string pattern = @"^([1-2]{1}[0-5]{1}[0-5]{1})$";
            Regex rFormat = new Regex(pattern);

            if (rFormat.IsMatch(numStr))
            {
                return true;
            }
            return false;
        }
    }

}
