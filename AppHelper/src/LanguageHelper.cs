/*
 * Holds the application-wide language in a static property, which reads as the zero-valued first
 * member until it is set.
 */
namespace AppHelper
{
    public class LanguageHelper
    {
        public LanguageHelper()
        {
        }

        public static LanguageHelper.Language AppLanguage { get; set; }

        public enum Language
        {
            中文简体 = 0,
            English = 1,
            其他语言 = 3
        }
    }
}
