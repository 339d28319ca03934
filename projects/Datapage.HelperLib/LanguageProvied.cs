/*
 * Builds static lists for choosing a language: each LanuageInfo pairs a display name, a culture
 * name and a flag image loaded from the HelperLib assembly's resources, and every entry is made
 * Visible. DefaultStatisticParameter is an empty list. Both lists are created once, when the class
 * is first used, and the same instances are handed to every caller.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;


namespace Net.DalbeTor.SOLLETIX.Datapage.HelperLib
{
    public static class LanguageProvied
    {
        /// <summary>
        /// Starts empty; because it is a List&lt;string&gt;, items that any caller adds are seen by
        /// all callers.
        /// </summary>
        private static readonly ICollection<string> _defaultStatisticParameter = GetDefaultStatistic(); 
        public static ICollection<string> DefaultStatisticParameter
        {
            get {return _defaultStatisticParameter; }
        }

        private static ICollection<string> GetDefaultStatistic()
        {
            // A new empty list, created only once through the static field initializer above.
            return new List<string>();
        }

        private static readonly ICollection<LanuageInfo> _defaultLanguage = GetDefaultLanguage();

        public static ICollection<LanuageInfo> DefaultLanguages
        {
            get { return _defaultLanguage; }
        }

        /// <summary>
        /// Entries are added in this fixed order, which is the order callers see; both Chinese
        /// entries use the same flag file, China.gif.
        /// </summary>
        private static ICollection<LanuageInfo> GetDefaultLanguage()
        {
            var defaultLanguage = new List<LanuageInfo>();

            LanuageInfo language = GetLanguageInfo("Chinese (Simplified)", "zh-CN", "China.gif", Visibility.Visible);
            defaultLanguage.Add(language);

            language = GetLanguageInfo("English", "en-US", "uk.gif", Visibility.Visible);
            defaultLanguage.Add(language);

            language = GetLanguageInfo("German", "de-DE", "german.gif", Visibility.Visible);
            defaultLanguage.Add(language);

            language = GetLanguageInfo("French", "fr-FR", "France.gif", Visibility.Visible);
            defaultLanguage.Add(language);

            language = GetLanguageInfo("Czech", "cs-CZ", "czech.jpg", Visibility.Visible);
            defaultLanguage.Add(language);

            language = GetLanguageInfo("Hungarian", "hu-HU", "Hungary.gif", Visibility.Visible);
            defaultLanguage.Add(language);

            language = GetLanguageInfo("Italian", "it-IT", "Italy.gif", Visibility.Visible);
            defaultLanguage.Add(language);

            language = GetLanguageInfo("Japanese", "ja-JP", "Japan.gif", Visibility.Visible);
            defaultLanguage.Add(language);

            language = GetLanguageInfo("Korean", "ko-KR", "korean.gif", Visibility.Visible);
            defaultLanguage.Add(language);

            language = GetLanguageInfo("Polish", "pl-PL", "Polish.gif", Visibility.Visible);
            defaultLanguage.Add(language);

            language = GetLanguageInfo("Portuguese", "pt-PT", "Portugal.gif", Visibility.Visible);
            defaultLanguage.Add(language);

            language = GetLanguageInfo("Russian", "ru-RU", "russian.gif", Visibility.Visible);
            defaultLanguage.Add(language);

            language = GetLanguageInfo("Spanish", "es-ES", "spanish.gif", Visibility.Visible);
            defaultLanguage.Add(language);

            language = GetLanguageInfo("Swedish", "sv-SE", "Swedish.gif", Visibility.Visible);
            defaultLanguage.Add(language);

            language = GetLanguageInfo("Chinese (Traditional)", "zh-CHT", "China.gif", Visibility.Visible);
            defaultLanguage.Add(language);

            language = GetLanguageInfo("Turkish", "tr-TR", "turkey.gif", Visibility.Visible);
            defaultLanguage.Add(language);

            language = GetLanguageInfo("Dutch", "da-DK", "Dutch.gif", Visibility.Visible);
            defaultLanguage.Add(language);

            return defaultLanguage;
        }

        /// <summary>
        /// Loads the flag image first, then passes display name, culture name, image and visibility
        /// to the LanuageInfo constructor in that order.
        /// </summary>
        private static LanuageInfo GetLanguageInfo(string languageNation, string NationStr, string CurrentFlagStr, Visibility vis)
        {
           LanuageInfo language;
           var imageSource = GetImageFromStr(CurrentFlagStr);
           language = new LanuageInfo(languageNation, NationStr, imageSource, vis);
           return language;
        }

        /// <summary>
        /// Builds a relative URI of the form "/Assembly;Component/path", which WPF resolves to a
        /// resource inside the HelperLib assembly; for example "czech.jpg" becomes
        /// "/HelperLib;Component/Resources/Images/Flags/czech.jpg".
        /// </summary>
        private static ImageSource GetImageFromStr(string ImageName)
        {
            ImageSource imageSource;
            string src = "/HelperLib;Component/Resources/Images/Flags/" + ImageName;
            imageSource = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(src, System.UriKind.RelativeOrAbsolute));
            return imageSource;
        }

       
    }
}
