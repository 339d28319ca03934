/*
 * Abstract base for idle-time work: each instance adds itself to IdleManager.Current when
 * constructed, and Start calls that shared manager's StartIdle.
 */
using System.Windows;
using System.Windows.Threading;

namespace Net.DalbeTor.SOLLETIX.Datapage.HelperLib
{
    /// <summary>
    /// [internal]
    /// </summary>
    public abstract class IdleHandler
    {
        /// <summary>
        /// Runs before any subclass constructor body, so the manager holds the object before
        /// subclass fields are set.
        /// </summary>
        public IdleHandler()
        {
            // register itself!
            IdleManager.Current.AddIdleHandler(this);
        }

        public abstract void DealWithIdle();

        public abstract bool IsEnabled { get; }

        public abstract double MaxIdleInterval { get; }

        public void Start() {
            IdleManager.Current.StartIdle();
        }
    }

    public class VersionInfo
    {
        public static int BuildNumber = 2012122001;
        public static string MercurialBranchName = "datapageplus2012_test";
        public static string MercurialRevision = "00001";
    }

}
