using System.Globalization;
using System.Resources;

namespace StepDriver
{
    /// <summary>
    /// Texts of the interface by language code: Resources/Strings.resx (zh-CN) and Strings.en-US.resx.
    /// </summary>
    public class ResourceManagerWrapper
    {
        public static readonly ResourceManagerWrapper Instance = new ResourceManagerWrapper();

        private readonly ResourceManager resourceManager = new ResourceManager("StepDriver.Resources.Strings", typeof(ResourceManagerWrapper).Assembly);

        public string Get(string languageCode, string key)
        {
            return resourceManager.GetString(key, new CultureInfo(languageCode));
        }
    }
}
