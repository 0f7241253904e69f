/*
 * Installer found by installation tools through RunInstaller: it registers the service as
 * EAS_Service under the LocalService account with automatic start. Once the install is committed
 * it tries to start the service, and if that fails it writes an error to the Application event log
 * under its own source.
 */
using System;
using System.ServiceProcess;
using System.Configuration;
using System.Configuration.Install;
using System.ComponentModel;
using System.Timers;
using System.Diagnostics;
using System.Data.SqlClient;

using AlreRex;

namespace EAS_Service
{
    [RunInstaller(true)]
    public class EAS_ServiceInstaller : System.Configuration.Install.Installer
    {
        private System.ServiceProcess.ServiceInstaller mEAS_ServiceInstaller;
        private System.ServiceProcess.ServiceProcessInstaller mProcessInstaller;
        private IContainer components = null;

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
        }

        public EAS_ServiceInstaller()
        {
            InitializeComponent();
            // EAS Service
            mProcessInstaller = new ServiceProcessInstaller();
            // Both installers go into Installers, so one install registers the process account and
            // the service together.
            mEAS_ServiceInstaller = new ServiceInstaller();
            //# set up privileges
            mProcessInstaller.Account = ServiceAccount.LocalService;
            //# set up service configuration
            mEAS_ServiceInstaller.StartType = ServiceStartMode.Automatic;
            mEAS_ServiceInstaller.ServiceName = "EAS_Service";
            mEAS_ServiceInstaller.Description = "Galletec service to monitor user activities.";
            //# add installer to collection
            Installers.Add(mEAS_ServiceInstaller);
            Installers.Add(mProcessInstaller);
            this.Committed += new InstallEventHandler(EAS_SrvcInstaller_Committed);
        }

        /// <summary>
        /// Attached to the Committed event in the constructor: starts the service once installed.
        /// </summary>
        private void EAS_SrvcInstaller_Committed(object sender, InstallEventArgs e)
        {
            // Start EAS Service
            ServiceController ServiceController = new ServiceController(mEAS_ServiceInstaller.ServiceName);
            try
            {
                // Sends the start request without waiting for the service to reach the running
                // state.
                ServiceController.Start();
            }
            catch (Exception ex)
            {
                // The source is created in the Application log the first time a start fails.
                string eventSrcName = "EAS_Service Installer";
                // check if the event source does not exist...
                if (!EventLog.SourceExists(eventSrcName))
                {
                    EventLog.CreateEventSource(eventSrcName, "Application");
                }

                EventLog log = new EventLog();
                log.Source = eventSrcName;
                log.WriteEntry("The service could not be started. Please start the service manually. Error: " 
                    + ex.Message, EventLogEntryType.Error);                
            }
        }
    }
}
