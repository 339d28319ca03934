// Stand-in for the licence client Lgs.Licensing.Clm (a FlexNet-style licence client that no registry
// serves). Only the members TelnoTro.LicenseChecker calls. There is no licence server or licence
// store here, so every checkout is refused.
using System;

namespace Lgs.Licensing.Clm
{
    public enum ClmOperation { Operator }

    public enum ClmCheckoutDup { ClmCoAllowDup }

    public class ConfJob { }

    public class Conf
    {
        public string AppProduct { get; set; }
        public string AppVersion { get; set; }
        public DateTime AppBuildDate { get; set; }
        public ClmOperation VMPermittedOperations { get; set; }
        public ConfJob DefaultJob { get; set; }
        public string UrlFNOServices { get; set; }
    }

    public interface IClmHandle
    {
        string FeatureName { get; }
        string Version { get; }
    }

    public class ClmFactory
    {
        public Clm Clm { get; private set; }

        public void InitializeLocal(Conf conf, bool trusted)
        {
            if (conf == null) throw new ArgumentNullException("conf");
            Clm = new Clm(conf);
        }
    }

    public class Clm
    {
        private class FeatureHandle : IClmHandle
        {
            public string FeatureName { get; set; }
            public string Version { get; set; }
        }

        private readonly Conf conf;

        internal Clm(Conf conf) { this.conf = conf; }

        public IClmHandle CreateFeature(string featureName, string version)
        {
            return new FeatureHandle { FeatureName = featureName, Version = version };
        }

        /// <summary>Refuses every request: no licence is held for any feature, so no handle is given out.</summary>
        public bool Checkout(IClmHandle job, IClmHandle feature, int count, string options, ClmCheckoutDup dup, ref IClmHandle checkout)
        {
            checkout = null;
            return false;
        }

        public string QueryProperty(IClmHandle checkout, string property)
        {
            throw new InvalidOperationException("No licence is checked out for " + (checkout == null ? "(none)" : checkout.FeatureName) + ".");
        }
    }
}
