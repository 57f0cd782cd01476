using System.ServiceProcess;

namespace QuateMex.FileProcessor.Service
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
				new FileProcessorService()
			};
            // Run blocks until the service stops; construction, including any configuration
            // exception, happens first.
            ServiceBase.Run(ServicesToRun);
        }
    }
}
