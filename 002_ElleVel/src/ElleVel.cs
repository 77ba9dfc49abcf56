/*
 * Runs a Windows service that hosts a WCF ServiceHost for DalriLia.ServiceImplementation, opening
 * it on start and closing it on stop or system shutdown. The constructor prepares one event log
 * and hands it to the implementation type, so the service and the hosted code write to the same
 * Application log.
 */
using System;
using System.ServiceProcess;
using System.ServiceModel;

namespace ElleVel
{
    public class ElleVel : ServiceBase
    {
        private ServiceHost svh;
        private string versioninfo = "v" + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();

        public ElleVel()
        {
            InitializeComponent();
            // CreateEventSource fails if the source already exists, so it is created only on the
            // first run.
            if (!System.Diagnostics.EventLog.SourceExists("ElleVel"))
            {
                System.Diagnostics.EventLog.CreateEventSource("ElleVel", "Application");
            }
            SynoLinEventLog.Source = "ElleVel";
            SynoLinEventLog.Log = "Application";
            // This is a static assignment made before OnStart opens the host, so the instances the
            // host creates can already log.
            DalriLia.ServiceImplementation.SynoLinEventLog = SynoLinEventLog;
        }

        protected override void OnStart(string[] args)
        {
            SynoLinEventLog.WriteEntry("Dienst " + versioninfo + " gestartet.", System.Diagnostics.EventLogEntryType.Information);
            // No base addresses are passed, so endpoints come from the application configuration.
            svh = new ServiceHost(typeof(DalriLia.ServiceImplementation));
            svh.Open();
            SynoLinEventLog.WriteEntry("ServiceHost erstellt.", System.Diagnostics.EventLogEntryType.Information);
            base.OnStart(args);
        }

        protected override void OnStop()
        {
            svh.Close();
            SynoLinEventLog.WriteEntry("ServiceHost beendet (Stop).", System.Diagnostics.EventLogEntryType.Information);
            SynoLinEventLog.WriteEntry("Dienst gestoppt (Stop).", System.Diagnostics.EventLogEntryType.Information);
            base.OnStop();
        }

        protected override void OnShutdown()
        {
            // This override runs only because InitializeComponent sets CanShutdown to true.
            svh.Close();
            SynoLinEventLog.WriteEntry("ServiceHost beendet (Shutdown).", System.Diagnostics.EventLogEntryType.Information);
            SynoLinEventLog.WriteEntry("Dienst gestoppt (Shutdown).", System.Diagnostics.EventLogEntryType.Information);
            base.OnShutdown();
        }

        private void InitializeComponent()
        {
            SynoLinEventLog = new System.Diagnostics.EventLog();
            ((System.ComponentModel.ISupportInitialize)(SynoLinEventLog)).BeginInit();
            this.CanShutdown = true;
            this.ServiceName = "Service1";
            ((System.ComponentModel.ISupportInitialize)(SynoLinEventLog)).EndInit();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Private Member

        // Required designer variable.
        private System.ComponentModel.IContainer components = null;
        private System.Diagnostics.EventLog SynoLinEventLog;

        #endregion
    }

    static class Program
    {
        static void Main()
        {
            ServiceBase[] ServicesToRun = new ServiceBase[] { new ElleVel() };
            ServiceBase.Run(ServicesToRun);
        }
    }
}
