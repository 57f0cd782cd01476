/*
 * Console host that loads a settings file named by the app setting ConfigFilePath and repeatedly
 * runs directory processing on a polling timer. The constructor reads the configuration and builds
 * the controllers, and Run starts the polling, after which the polling controller calls back into
 * Execute for each lap. Each lap processes the directories, prints a lap count and starts the next
 * interval.
 */
using System;
using System.IO;
using PrileVia.FileProcessor.Settings;
using System.Threading;

namespace PrileVia.FileProcessor.Console
{
    public class Program : PollingCallback
    {
        private PrileVia.FileProcessor.Settings.Configuration _Configuration;

        private PollingController _PC;

        private ManualResetEvent _KeepGoing;

        private DirectoryProcessorController _DirectoryController;

        private FileProcessingController _FileController;

        private int counter = 0;

        #region ctor

        public Program()
        {
            // The configuration must be loaded first because both controllers are built from it,
            // and the directory controller also needs the file controller.
            _Configuration = GetConfiguration();

            _FileController = new FileProcessingController(_Configuration);

            _DirectoryController = new DirectoryProcessorController(_Configuration, _FileController);
        }

        #endregion ctor

        #region Main

        static void Main(string[] args)
        {
            Program process = new Program();

            process.Run();
        }

        #endregion Main

        private PrileVia.FileProcessor.Settings.Configuration GetConfiguration()
        {
            Components.Logging.Logger.LogEnter();

            string pathToConfigFile = System.Configuration.ConfigurationManager.AppSettings["ConfigFilePath"];

            // A null path from a missing app setting also fails File.Exists, so it throws too and
            // the constructor fails.
            if (!File.Exists(pathToConfigFile))
            {
                Components.Logging.Logger.LogWarning("Configuration", "The config file is missing. We're done.");

                throw new FileNotFoundException("Configuration file is missing!");
            }

            Components.Logging.Logger.LogLeave();
            return ConfigurationManager.ReadConfiguration(pathToConfigFile);
        }


        private void FileProcessor()
        {
            _DirectoryController.ProcessDirectories();
        }

        #region PollingCallback Members

        public void Run()
        {
            System.Console.WriteLine("Starting processing loop");

            int timeInterval = 5;
            // TryParse leaves 0 on failure, so a value such as "abc" or a null would give a zero
            // interval without the reset to 5.
            if (!int.TryParse(_Configuration.Services.PollingTime, out timeInterval))
            {
                timeInterval = 5;
            }

            _PC = new PollingController(timeInterval, this);
            _PC.StartPollingInterval();

            _KeepGoing = new ManualResetEvent(false);
            // Nothing shown ever sets this event, so the wait blocks the main thread
            // forever and the process runs until it is stopped.
            _KeepGoing.WaitOne(Timeout.Infinite, false);
        }

        public void Execute()
        {
            // "hh" is a 12-hour clock with no AM/PM marker.
            string timestamp = string.Format("Timer - {0}", DateTime.Now.ToString("hh:mm:ss"));
            System.Console.WriteLine(timestamp);

            FileProcessor();

            // The first lap prints 0, because the counter is only incremented afterwards.
            System.Console.WriteLine("Finished lap {0}", counter);
            counter++;

            // The next interval starts only after this lap's processing has returned.
            _PC.StartPollingInterval();
        }

        #endregion PollingCallback Members
    }
}
