/*
 * Passes a bound value whose text is a positive whole number. Otherwise it fails with an error
 * message fetched from the application resources the first time the message is read.
 */
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Controls;

namespace Net.DalbeTor.SOLLETIX.Datapage.HelperLib
{
    public class StringToPosIntValidationRule : ValidationRule
    {
        /// <summary>
        /// エラー表示文字列
        /// </summary>
        private string _errorMessage;
        public string ErrorMessage
        {
            get
            {
                // The message is loaded lazily on first read. Setting it to null makes the next
                // read load the resource again.
                if (_errorMessage == null)
                {
                    _errorMessage = DPApplication.GetAppResource("strErrStringToPosInt");
                }
                return _errorMessage;
            }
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

            if (!isPosNum(checkString))
            {
                result = new ValidationResult(false, this.ErrorMessage);
            }

            return result;
        }

        /// <summary>
        /// 正則表達式判断是否是正整数
        /// </summary>
        /// <param name="numStr">判断对象字符串</param>
        /// <returns>是正整数时为true</returns>
        public static bool isPosNum(string numStr)
        {
            // A leading 1–9 excludes zero and leading zeros: "1" and "+42" pass, while "0", "007",
            // "-3" and "" fail. isPosNum is public and static, so code can use this test without a
            // rule instance.
            string pattern = @"^([+]?[1-9]\d*)$";
            Regex rFormat = new Regex(pattern);

            if (rFormat.IsMatch(numStr))
            {
                return true;
            }
            return false;
        }
    }
}
