using System.ServiceProcess;

namespace FentaLia
{
    /// <summary>
    /// Hosts the single FentaLia service; ServiceBase.Run blocks until the service control manager
    /// stops it.
    /// </summary>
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
				new FentaLia() 
			};
            ServiceBase.Run(ServicesToRun);
        }
    }
}
