/*
 * Runs a Windows service that scans configured directories on a repeating poll. The constructor
 * can break into the debugger, depending on an app setting. It then loads the configuration file
 * and builds the file controller, followed by the directory controller that uses it. OnStart arms
 * a PollingController with this object as its callback. Each Execute scans once and re-arms the
 * interval only while the _KeepGoing flag is set.
 */
using System;
using System.ComponentModel;
using System.IO;
using PrileVia.FileProcessor;
using PrileVia.FileProcessor.Settings;
using PrileVia.Components.Logging;
using System.Diagnostics;
using System.ServiceProcess;

namespace QuateMex.FileProcessor.Service
{
    internal class FileProcessorService : ServiceBase, PollingCallback
    {
        Configuration _Configuration;
        PollingController _PC;
        /// <summary>
        /// Set in OnStart and cleared in OnStop; Execute reads it after each scan, so a stop takes
        /// effect once the current scan finishes.
        /// </summary>
        bool _KeepGoing;
        DirectoryProcessorController _DirectoryController;
        FileProcessingController _FileController;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ServiceName = "FileProcessorService";
        }

        private IContainer components = null;
        public FileProcessorService()
        {
            InitializeComponent();

            bool debuggerRequested = false;
            // A missing or non-boolean setting leaves this false, so the debugger break happens
            // only for an explicit true.
            bool.TryParse(System.Configuration.ConfigurationManager.AppSettings["ServiceDebug"], out debuggerRequested);

            if (debuggerRequested)
            {
                Debug.WriteLine(string.Format("Current directory: {0}", AppDomain.CurrentDomain.BaseDirectory));
                Debugger.Break();
            }

            _Configuration = GetConfiguration();

            _FileController = new FileProcessingController(_Configuration);
            // The file controller must be built first because the directory controller is given
            // it.
            _DirectoryController = new DirectoryProcessorController(_Configuration, _FileController);
        }

        private Configuration GetConfiguration()
        {
            Logger.LogEnter();

            // The setting is resolved against the service's base directory rather than the process
            // working directory.
            string configFilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, System.Configuration.ConfigurationManager.AppSettings["ConfigFilePath"]);
            Debug.WriteLine(string.Format("configuration path: {0}", configFilePath));

            if (!File.Exists(configFilePath))
            {
                Logger.LogWarning("Configuration", "The config file is missing. We're done.");
                throw new FileNotFoundException("Configuration file is missing!");
            }

            Logger.LogLeave();
            return PrileVia.FileProcessor.ConfigurationManager.ReadConfiguration(configFilePath);
        }

        protected override void OnStart(string[] args)
        {
            Logger.LogEnter();

            int time = 5;
            // A failed TryParse sets time to 0, so it is reset; for example, an empty or "abc"
            // PollingTime gives 5.
            if (!int.TryParse(_Configuration.Services.PollingTime, out time))
            {
                time = 5;
            }

            _KeepGoing = true;

            _PC = new PollingController(time, this);
            _PC.StartPollingInterval();
            Logger.LogLeave();
        }

        protected override void OnStop()
        {
            Logger.LogEnter();
            Logger.LogInfo("OnStop", "Stopping the processor");
            _KeepGoing = false;
            Logger.LogLeave();
        }

        public void Execute()
        {
            Logger.LogEnter();

            Logger.LogInfo("Processor", "Scanning directories for work items");
            _DirectoryController.ProcessDirectories();

            // Re-arming here keeps scans from overlapping, since the next interval starts only
            // after this scan returns.
            if (_KeepGoing)
            {
                Logger.LogInfo("Polling timer", "Starting timer.");
                _PC.StartPollingInterval();
            }
            else
            {
                Logger.LogInfo("Polling timer", "Stop has been issued");
            }
            Logger.LogLeave();

        }
    }
}
