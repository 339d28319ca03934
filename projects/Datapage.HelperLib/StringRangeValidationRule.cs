/*
 * Passes a bound value when the length of its text lies within MinimumLength and MaximumLength.
 * Otherwise it fails and returns ErrorMessage.
 */
using System.Globalization;
using System.Windows.Controls;

namespace Net.DalbeTor.SOLLETIX.Datapage.HelperLib
{
    /// <summary>
    /// 文字列チェック
    /// </summary>
    public class StringRangeValidationRule : ValidationRule
    {
        /// <summary>
        /// The -1 default means no minimum, because no text length is below zero.
        /// </summary>
        private int _minimumLength = -1;
        /// <summary>
        /// 最小文字列長
        /// </summary>
        public int MinimumLength
        {
            get { return _minimumLength; }
            set { _minimumLength = value; }
        }

        /// <summary>
        /// 最大文字列長
        /// </summary>
        private int _maximumLength = -1;
        /// <summary>
        /// Only values above zero act as a limit. Both the -1 default and 0 leave the length
        /// unbounded.
        /// </summary>
        public int MaximumLength
        {
            get { return _maximumLength; }
            set { _maximumLength = value; }
        }

        /// <summary>
        /// エラー表示文字列
        /// </summary>
        private string _errorMessage;
        /// <summary>
        /// Null by default, so a failure carries no message until one is set.
        /// </summary>
        public string ErrorMessage
        {
            get { return _errorMessage; }
            set { _errorMessage = value; }
        }

        /// <summary>
        /// 入力値が最小文字列長、最大文字列長以内であるかを判定する。
        /// </summary>
        /// <param name="value">入力値</param>
        /// <param name="cultureInfo">カルチャー情報</param>
        /// <returns>エラーの有無が格納されたValidationResult</returns>
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            //エラーチェック結果用の変数を準備
            ValidationResult result = new ValidationResult(true, null);

            string checkString = (value ?? string.Empty).ToString();

            // Covers a value whose ToString returns null, so Length is never read on null below.
            if (checkString == null)
                checkString = string.Empty;
            // Example with MinimumLength 2 and MaximumLength 5: "a" (length 1) fails, "abc" (3)
            // passes and "abcdef" (6) fails. A null value becomes empty and fails any minimum
            // above zero.
            if (checkString.Length < this.MinimumLength || (this.MaximumLength > 0 && checkString.Length > this.MaximumLength))
            {
                result = new ValidationResult(false, this.ErrorMessage);
            }

            return result;
        }
    }
}
