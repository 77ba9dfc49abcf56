/*
 * Runs each host program as its own process from a temp copy and checks what it logs. Copy
 * rewrites the config's net.tcp addresses to a free loopback port, Start launches the copy with
 * redirected input and output, and LfdNr makes one call through the test client. The console host
 * is checked through its standard output. The service is checked through a local event log that
 * both processes share through MONO_EVENTLOG_TYPE.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;

namespace EVTADOR.Tests
{
    /// <summary>CaldeZo and ElleVel, each run as its own program from a copy whose config names a free port.</summary>
    public class HostTests
    {
        static string Copy(string exe, int port)
        {
            var dir = Path.Combine(Path.GetTempPath(), exe + "-" + port);
            Directory.CreateDirectory(dir);
            var bin = AppDomain.CurrentDomain.BaseDirectory;
            foreach (var f in new[] { exe, "DalriLia.dll" }) File.Copy(Path.Combine(bin, f), Path.Combine(dir, f), true);
            var config = File.ReadAllText(Path.Combine(bin, exe + ".config"));
            File.WriteAllText(Path.Combine(dir, exe + ".config"), System.Text.RegularExpressions.Regex.Replace(config, "net.tcp://localhost:\\d+", "net.tcp://127.0.0.1:" + port));
            return dir;
        }

        static Process Start(string dir, string file, string args, Action<ProcessStartInfo> env = null)
        {
            // Redirection needs UseShellExecute off; standard input carries the typed commands and
            // standard output the host's log.
            var info = new ProcessStartInfo(file, args) { WorkingDirectory = dir, UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true };
            if (env != null) env(info);
            return Process.Start(info);
        }

        static int LfdNr(int port)
        {
            var client = Net.Client(port, new Recorder());
            // Abort runs whether the call returns or throws, so no channel is left open.
            try { return client.GetLfdNr(); } finally { client.Abort(); }
        }

        [Fact] // H1
        public void ConsoleServerLogsCallsAndStopsOnExit()
        {
            // With no saved list the server starts empty, so its first number is 1.
            File.Delete(Net.TempFile);
            int port = Net.FreePort();
            var p = Start(Copy("CaldeZo.exe", port), "mono", "CaldeZo.exe");
            var log = new StringBuilder();
            // Output lines arrive on another thread; the same lock guards the writes here and the
            // reads in text.
            p.OutputDataReceived += (s, e) => { lock (log) log.AppendLine(e.Data); };
            p.BeginOutputReadLine();
            Func<string> text = () => { lock (log) return log.ToString(); };
            try
            {
                Assert.True(Net.Until(() => text().Contains("Server gestartet.")), text());
                Assert.Equal(1, LfdNr(port));
                Assert.True(Net.Until(() => System.Text.RegularExpressions.Regex.IsMatch(text(), @"\d{4}-\d\d-\d\d \d\d:\d\d:\d\d - GetLfdNr: 0001")), text());
                p.StandardInput.WriteLine("Exit");
                p.StandardInput.WriteLine("exit");
                Assert.True(p.WaitForExit(20000), text());
                // The wait without a timeout also waits until the redirected output has been read
                // to its end, so the last log line is there before the check.
                p.WaitForExit();
                Assert.Contains("Server gestoppt.", text());
            }
            finally
            {
                if (!p.HasExited) p.Kill();
            }
        }

        [Fact] // H2
        public void WindowsServiceOpensAndClosesTheHostAndWritesTheEventLog()
        {
            File.Delete(Net.TempFile);
            int port = Net.FreePort();
            var dir = Copy("ElleVel.exe", port);
            var events = Path.Combine(dir, "eventlog");
            var type = "local:" + events;
            // --no-daemon keeps the service in the foreground so that p is its process; the lock
            // file lives inside the copy.
            var p = Start(dir, "mono-service", "--no-daemon -l:" + Path.Combine(dir, "lock") + " ElleVel.exe", i => i.EnvironmentVariables["MONO_EVENTLOG_TYPE"] = type);
            // The EventLog read in entries uses the same local store as the child process; finally
            // resets it.
            Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", type);
            Func<string[]> entries = () =>
            {
                using (var log = new EventLog("Application"))
                    return log.Entries.Cast<EventLogEntry>().Select(e => e.Source + ": " + e.Message).ToArray();
            };
            try
            {
                // Calls throw until the service listens, so each failure counts as not yet and is
                // retried.
                Assert.True(Net.Until(() => { try { return LfdNr(port) == 1; } catch (Exception) { return false; } }));
                // kill without a signal option sends SIGTERM; the expected entries show that it
                // ends through the service's Stop path.
                Process.Start("kill", p.Id.ToString()).WaitForExit();
                Assert.True(p.WaitForExit(20000));
                Assert.Equal(new[] { "ElleVel: Dienst v1.0.0.0 gestartet.", "ElleVel: ServiceHost erstellt.", "ElleVel: GetLfdNr: 0001", "ElleVel: ServiceHost beendet (Stop).", "ElleVel: Dienst gestoppt (Stop)." }, entries());
            }
            finally
            {
                Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", null);
                if (!p.HasExited) p.Kill();
            }
        }
    }
}
