/*
 * Runs each service's installer through mono's installutil from the repository root, with mono's
 * event log pointed at a fresh temporary folder, then checks for a zero exit code and that the
 * Application log entry names the installer source and reports the failed start.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace BackEnd.Tests
{
    public class InstallerTests
    {
        /// <summary>
        /// Mono runs the installers but has no service manager to start the service, so the
        /// Committed handler's entry in the event log shows that it ran.
        /// </summary>
        [Theory]
        [InlineData("EAS_Service/bin/Debug/net48/EAS_Service.exe", "EAS_Service Installer")]
        [InlineData("FentaLia/bin/Debug/net48/FentaLia.exe", "FentaLia Installer")]
        public void InstallRunsTheCommittedHandler(string as_exe, string as_source)
        {
            string ls_dir = Path.Combine(Path.GetTempPath(), "backend-test-" + Guid.NewGuid().ToString("N"));
            // The executable path is relative, so it resolves against ServiceRun.Root, the working
            // directory set below.
            ProcessStartInfo lo_start = new ProcessStartInfo("mono", "/usr/lib/mono/4.5/installutil.exe " + as_exe)
            {
                UseShellExecute = false,
                WorkingDirectory = ServiceRun.Root
            };
            // The local event log stores entries as files under this folder, one subfolder per
            // log, which the read below relies on.
            lo_start.EnvironmentVariables["MONO_EVENTLOG_TYPE"] = "local:" + Path.Combine(ls_dir, "eventlog");
            using (Process lo_installer = Process.Start(lo_start))
            {
                lo_installer.WaitForExit();
                Assert.Equal(0, lo_installer.ExitCode);
            }
            // The folder name holds a new GUID, so only this run's entries are there; if none was
            // written, indexing the empty array throws.
            string ls_entry = File.ReadAllText(Directory.GetFiles(Path.Combine(ls_dir, "eventlog", "Application"))[0]);
            Assert.Contains("Source: " + as_source, ls_entry);
            Assert.Contains("The service could not be started.", ls_entry);
        }
    }
}
