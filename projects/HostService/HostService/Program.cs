using System.ServiceProcess;
using DataServerService;

namespace HostService
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        static void Main()
        {
            ServiceBase[] ServicesToRun;
            ServicesToRun = new ServiceBase[]
            {
                new DataServerHostService()
            };
            // Blocks while the service runs; expects to be launched by the service control
            // manager.
            ServiceBase.Run(ServicesToRun);
        }
    }
}
