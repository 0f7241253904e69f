/*
 * Entry point that passes the one EAS_Service instance to ServiceBase.Run, which blocks while the
 * service control manager runs it.
 */
using System.ServiceProcess;

namespace EAS_Service
{
    static class Program
    {
        /// <summary>
        /// Главная точка входа для приложения.
        /// </summary>
        static void Main()
        {
            ServiceBase[] ServicesToRun;
            ServicesToRun = new ServiceBase[] 
			{ 
				new EAS_Service()
			};
            ServiceBase.Run(ServicesToRun);            
        }
    
    }
}
