/*
 * Registers the service with the installer framework. The constructor builds one service installer
 * and one process installer, adds both to Installers, and hooks Committed so that the service is
 * started once the install has been committed.
 */
using System;
using System.ComponentModel;
using System.Configuration.Install;
using System.ServiceProcess;

namespace FentaLia
{
    /// <summary>
    /// Installs the service as FentaLia under LocalSystem with manual start; LocalSystem lets it
    /// create event log sources and write to the folder.
    /// </summary>
    [RunInstaller(true)]
    public class FentaLiaInstaller : Installer
    {
        ServiceInstaller mFentaLiaInstaller;
        ServiceProcessInstaller mProcessInstaller;
        private System.ComponentModel.IContainer components;

        public FentaLiaInstaller()
        {
            InitializeComponent();
            mProcessInstaller = new ServiceProcessInstaller();
            mFentaLiaInstaller = new ServiceInstaller();
                       
            mProcessInstaller.Account = ServiceAccount.LocalSystem;
            
            mFentaLiaInstaller.StartType = ServiceStartMode.Manual;

            // The Committed handler looks the service up by this name, so changing it changes
            // which service is started.
            mFentaLiaInstaller.ServiceName = "FentaLia";
            mFentaLiaInstaller.Description = "Galletec service to upload 'full' blobs for Media manager.";

            Installers.Add(mFentaLiaInstaller);
            Installers.Add(mProcessInstaller);
            // Committed fires only after the install is committed, so a rolled-back install never
            // tries to start the service.
            this.Committed += new InstallEventHandler(NORVOTEC_SrvcInstaller_Committed);
        }

        /// <summary>
        /// Starts the service after commit; a failure is written to the Application event log so
        /// the install itself still succeeds.
        /// </summary>
        private void NORVOTEC_SrvcInstaller_Committed(object sender, InstallEventArgs e)
        {
            ServiceController controller = new ServiceController(mFentaLiaInstaller.ServiceName);
            try
            {
                // Start only sends the start request and does not wait for the service to reach
                // Running, so a failing OnStart is not caught here.
                controller.Start();
            }
            catch (Exception ex)
            {
                const string eventSourceName = "FentaLia Installer";
                const string logName = "Application";
                // CreateEventSource throws if the source is already registered, hence the
                // existence check before it.
                if (!System.Diagnostics.EventLog.SourceExists(eventSourceName))
                    System.Diagnostics.EventLog.CreateEventSource(eventSourceName, logName);
                new System.Diagnostics.EventLog { Source = eventSourceName }.WriteEntry("The service could not be started. Please start the service manually. Error: " + ex.Message, System.Diagnostics.EventLogEntryType.Error);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components is created empty in InitializeComponent and is disposed together with the
            // installer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

    }
}
