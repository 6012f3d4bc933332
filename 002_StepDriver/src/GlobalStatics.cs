/*
 * Reads the interface language from appSettings once, when GlobalStatics is first used, and falls
 * back to zh-CN when the read gives null. LanguageHelper.lang copies it once and does not follow
 * later changes.
 */
namespace StepDriver
{
    public static class GlobalStatics
    {
        /// <summary>
        /// appSettings key of the interface language (zh-CN, en-US)
        /// </summary>
        public const string KEY_LanguageCode = "LanguageCode";

        public static string LanguageCode = ConfigUtility.ReadConfig(KEY_LanguageCode) ?? "zh-CN";
    }

    public static class ConfigUtility
    {
        public static string ReadConfig(string key)
        {
            return global::Utils.ConfigHelper.GetAppConfig(key);
        }
    }
}

namespace StepDriver.Helper
{
    public static class LanguageHelper
    {
        public static string lang = GlobalStatics.LanguageCode;
    }
}
