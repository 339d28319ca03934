/*
 * Static helpers that run the regular expression MatchStr against the input text Expression. Each
 * call builds a new Regex, so a pattern that is not valid throws from the Regex constructor on
 * every call.
 */
using System.Text.RegularExpressions;

namespace Net.DalbeTor.SOLLETIX.Datapage.HelperLib
{
    public class StringRegexOperation
    {
        #region 正規表現クラスのインスタンスを生成し、指定された文字列が一致するかどうか
        //			MatchStr为正则表达式
        //			例：14xxxx或者15xxxx或者16xxxx，可用表达式 (14|15|16){1}\d{4}来指定
        public static bool IsRegexMatch(string Expression, string MatchStr)
        {
            //正规表达式对象，如果验证表达式：“{1}\d{4}” 则代表4个数字
            //验证表达式变量
            Regex rx = new Regex(MatchStr);
            //验证表达式
            return rx.IsMatch(Expression);
        }
        #endregion

        #region 使用提供的正则表达式，在指定的输入字符串中替换所有匹配的字符串。
        public static string RegexReplace(string Expression, string MatchStr, string ReplaceStr)
        {
            //格式化的表达式字符串
            Regex rx = new Regex(MatchStr);
            // ReplaceStr may use substitutions such as $1 to insert captured groups.
            return rx.Replace(Expression, ReplaceStr);
        }
        #endregion

        #region  返回输入字符串，并通过与提供的正则表达式匹配来将输入字符串拆分到一个字符串数组中。
        public static string[] RegexSplit(string Expression, string MatchStr)
        {
            Regex rx = new Regex(MatchStr);
            // If the pattern has capturing groups, their captured text is also placed in the
            // resulting array between the pieces.
            return rx.Split(Expression);
        }
        #endregion

        #region 在指定的输入字符串内搜索第一个能够匹配正则表达式的字符串，并返回一个表示所找到的匹配项的对象。
        public static string RegexAcquireMatchObject(string Expression, string MatchStr)
        {
            Regex rx = new Regex(MatchStr);
            // Groups[0] is the whole first match. When nothing matches, its Value is the empty
            // string rather than null.
            return rx.Match(Expression).Groups[0].Value;
        }
        #endregion
    }
}
