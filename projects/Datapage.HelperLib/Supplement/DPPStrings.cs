// The localised strings of Datapage (DPPStrings.resx, embedded as DPPStrings.Properties.Resources).
namespace DPPStrings.Properties
{
    using System.Globalization;
    using System.Resources;

    public class Resources
    {
        private static ResourceManager _resourceManager;

        public static ResourceManager ResourceManager
        {
            get
            {
                if (_resourceManager == null)
                {
                    _resourceManager = new ResourceManager("DPPStrings.Properties.Resources", typeof(Resources).Assembly);
                }
                return _resourceManager;
            }
        }

        /// <summary>The language of the texts; null is the thread's UI culture.</summary>
        public static CultureInfo Culture { get; set; }
    }
}
