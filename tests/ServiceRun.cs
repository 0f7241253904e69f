using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Npgsql;
using Xunit;

// The runs wait on timers and on each other's databases, not on the processor.
[assembly: CollectionBehavior(MaxParallelThreads = 8)]

namespace BackEnd.Tests
{
    /// <summary>
    /// One service started from its build under mono-service with the stand-ins' environment, as
    /// start.sh starts it, in a temporary folder of its own; stopped with SIGTERM.
    /// </summary>
    public sealed class ServiceRun : IDisposable
    {
        public static readonly string Root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", ".."));
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "backend-test-" + Guid.NewGuid().ToString("N"));
        private readonly ProcessStartInfo mo_start;
        private Process mo_process;

        public ServiceRun(string as_exe, string as_armdbServer = "localhost", bool ab_comServer = true)
        {
            Directory.CreateDirectory(Dir);
            mo_start = new ProcessStartInfo("mono-service", "--no-daemon -l:" + Path.Combine(Dir, "service.lock") + " " + Path.Combine(Root, as_exe))
            {
                UseShellExecute = false,
                WorkingDirectory = Dir
            };
            mo_start.EnvironmentVariables["LD_LIBRARY_PATH"] = ab_comServer ? Path.Combine(Root, "stubs", "ArmDB", "bin", "Debug", "net48") : "";
            mo_start.EnvironmentVariables["MONO_IOMAP"] = "all";
            mo_start.EnvironmentVariables["MONO_EVENTLOG_TYPE"] = "local:" + Path.Combine(Dir, "eventlog");
            mo_start.EnvironmentVariables["ARMDB_SERVER"] = as_armdbServer;
        }

        public void Start()
        {
            mo_process = Process.Start(mo_start);
        }

        public bool Running { get { return !mo_process.HasExited; } }

        /// <summary>
        /// The text of every event log entry the run wrote.
        /// </summary>
        public string EventLog()
        {
            string ls_dir = Path.Combine(Dir, "eventlog");
            return Directory.Exists(ls_dir) ? string.Concat(Directory.GetFiles(ls_dir, "*", SearchOption.AllDirectories).Select(File.ReadAllText)) : "";
        }

        public void Stop()
        {
            if (mo_process == null || mo_process.HasExited) return;
            Process.Start("kill", "-TERM " + mo_process.Id).WaitForExit();
            if (!mo_process.WaitForExit(60000)) mo_process.Kill();
        }

        public void Dispose()
        {
            Stop();
        }

        /// <summary>
        /// Polls until the condition holds or the deadline passes; the first tick comes 30 s after
        /// start.
        /// </summary>
        public static bool WaitFor(Func<bool> ao_condition, int al_seconds = 120)
        {
            DateTime ld_deadline = DateTime.Now.AddSeconds(al_seconds);
            while (!ao_condition())
            {
                if (DateTime.Now > ld_deadline) return false;
                Thread.Sleep(250);
            }
            return true;
        }
    }

    /// <summary>
    /// The stand-in databases, reached as the services reach them.
    /// </summary>
    public static class Db
    {
        private static NpgsqlCommand Command(NpgsqlConnection ao_connection, string as_sql, object[] ao_values)
        {
            NpgsqlCommand lo_command = new NpgsqlCommand(as_sql, ao_connection);
            for (int i = 0; i < ao_values.Length; i++) lo_command.Parameters.AddWithValue("p" + i, ao_values[i]);
            return lo_command;
        }

        public static object Scalar(string as_database, string as_sql, params object[] ao_values)
        {
            using (NpgsqlConnection lo_connection = new NpgsqlConnection("Host=localhost;Username=sa;Password=PASSWORD_PLACEHOLDER;Database=" + as_database))
            {
                lo_connection.Open();
                using (NpgsqlCommand lo_command = Command(lo_connection, as_sql, ao_values)) return lo_command.ExecuteScalar();
            }
        }

        /// <summary>
        /// Sets A_config values for one run; disposing it puts the values before it back, so the
        /// services' own configuration outlives the tests.
        /// </summary>
        public static IDisposable Configure(string as_database, params string[] ao_keysAndValues)
        {
            string[] lo_previous = new string[ao_keysAndValues.Length];
            for (int i = 0; i < ao_keysAndValues.Length; i += 2)
            {
                lo_previous[i] = ao_keysAndValues[i];
                lo_previous[i + 1] = (string)Scalar(as_database, "SELECT cfg_value FROM A_config WHERE cfg_key = @p0", ao_keysAndValues[i]);
                Scalar(as_database, "UPDATE A_config SET cfg_value = @p1 WHERE cfg_key = @p0", ao_keysAndValues[i], ao_keysAndValues[i + 1]);
            }
            return new Restore(() => Configure(as_database, lo_previous));
        }

        private sealed class Restore : IDisposable
        {
            private readonly Action mo_restore;
            public Restore(Action ao_restore) { mo_restore = ao_restore; }
            public void Dispose() { mo_restore(); }
        }

        public static long Count(string as_database, string as_sql, params object[] ao_values)
        {
            return Convert.ToInt64(Scalar(as_database, as_sql, ao_values));
        }
    }
}
