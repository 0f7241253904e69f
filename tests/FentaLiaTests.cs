/*
 * Runs FentaLia against the SIFYB2 database and checks the uploads, the moves to Bad_Files, the
 * log lines and the heartbeat row it leaves. FentaLiaRun seeds the tables and configuration
 * through Seed, writes four files, starts the service and waits for each outcome; the tests then
 * only read what the run left. The classes in the SIFYB2 collection are not run in parallel by
 * xUnit, because Seed truncates the tables they all read. Two more tests start the service with an
 * unreachable server or with false as a third argument, and watch its event log.
 */
using System;
using System.IO;
using System.Text;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>
    /// One run of FentaLia on a folder of its own: two uploads, refused names, a file the database
    /// refuses; the heartbeat row is read while it runs, then the service is stopped.
    /// </summary>
    public sealed class FentaLiaRun
    {
        public const string DB = "SIFYB2";
        public const string EXE = "FentaLia/bin/Debug/net48/FentaLia.exe";
        public readonly string Media;
        /// <summary>
        /// Records whether the heartbeat row showed the service as running, with a check-in and a
        /// last hit. It must be read while the service runs, since the row is expected to be
        /// cleared after the stop.
        /// </summary>
        public readonly bool RunningWithHit;

        /// <summary>
        /// Resets the tables FentaLia writes and points its configuration at the folder for one run.
        /// </summary>
        public static IDisposable Seed(string as_folder)
        {
            // Clearing the heartbeat's running mark and dates lets the tests tell what this run
            // wrote. The object returned by Db.Configure is disposed by the caller once its
            // service has been stopped.
            Db.Scalar(DB, @"TRUNCATE A_log, Media_Zip, Media_BlobLink;
                UPDATE A_Heartbeat SET HB_running = '', HB_checkin_date = NULL, HB_last_hit = NULL WHERE HB_process = 'FentaLia'");
            return Db.Configure(DB, "FENTALIADIR", as_folder, "NORVOTEC_WAITTIME", "1");
        }

        public FentaLiaRun()
        {
            ServiceRun lo_run = new ServiceRun(EXE);
            // Media is assigned inside the Seed argument, so the configured folder is the one the
            // files are written to. lo_run is disposed before the Seed result.
            using (Seed(Media = Directory.CreateDirectory(Path.Combine(lo_run.Dir, "media")).FullName))
            using (lo_run)
            {
                string ls_bad = Path.Combine(Media, "Bad_Files");
                // MD1_5001_pdf.txt and MD2_5002_jpg.bin are expected to upload under zip codes
                // 5001 and 5002. MD3_ZIPX_txt.dat has letters where the zip code goes. refused.txt
                // has only one part.
                File.WriteAllText(Path.Combine(Media, "MD1_5001_pdf.txt"), "first media");
                File.WriteAllText(Path.Combine(Media, "MD2_5002_jpg.bin"), "second media");
                File.WriteAllText(Path.Combine(Media, "MD3_ZIPX_txt.dat"), "zip code the database refuses");
                File.WriteAllText(Path.Combine(Media, "refused.txt"), "one part");
                lo_run.Start();
                ServiceRun.WaitFor(() => File.Exists(Path.Combine(ls_bad, "refused.txt")));
                // The second refused.txt is written only after the first has reached Bad_Files.
                // Its move therefore finds the name taken and must add the _1 counter.
                File.WriteAllText(Path.Combine(Media, "refused.txt"), "one part again");
                ServiceRun.WaitFor(() => File.Exists(Path.Combine(ls_bad, "refused_1.txt")) && File.Exists(Path.Combine(ls_bad, "MD3_ZIPX_txt.dat"))
                    && !File.Exists(Path.Combine(Media, "MD1_5001_pdf.txt")) && !File.Exists(Path.Combine(Media, "MD2_5002_jpg.bin")), 30);
                // WaitFor's result is kept rather than asserted here. A heartbeat that never shows
                // X, a check-in and a hit then fails only the heartbeat test, not the whole
                // fixture.
                RunningWithHit = ServiceRun.WaitFor(() => Db.Count(DB, @"SELECT count(*) FROM A_Heartbeat
                    WHERE HB_process = 'FentaLia' AND HB_running = 'X' AND HB_checkin_date IS NOT NULL AND HB_last_hit IS NOT NULL") == 1, 30);
            }
        }
    }

    /// <summary>
    /// Tests in one xUnit collection never run in parallel. This fixture and
    /// FentaLiaConfigurationTests both call Seed, which truncates the tables the other one reads.
    /// </summary>
    [Collection(FentaLiaRun.DB)]
    public class FentaLiaTests : IClassFixture<FentaLiaRun>
    {
        private readonly FentaLiaRun mo_run;

        public FentaLiaTests(FentaLiaRun ao_run)
        {
            mo_run = ao_run;
        }

        private static long LogCount(string as_type, string as_pattern)
        {
            // Counts log lines of one type whose text matches a LIKE pattern and whose app starts
            // with 'FentaLia ', so lines written by other programs are not counted.
            return Db.Count(FentaLiaRun.DB, "SELECT count(*) FROM A_log WHERE logtype = @p0 AND msg LIKE @p1 AND app LIKE 'FentaLia %'", as_type, as_pattern);
        }

        [Fact]
        public void UploadsFilesAsBlobsWithTheirLinksAndDeletesThem()
        {
            Assert.Equal("first media", Encoding.UTF8.GetString((byte[])Db.Scalar(FentaLiaRun.DB, "SELECT MZ_Data FROM Media_Zip WHERE MZ_ZipCode = 5001")));
            Assert.Equal("second media", Encoding.UTF8.GetString((byte[])Db.Scalar(FentaLiaRun.DB, "SELECT MZ_Data FROM Media_Zip WHERE MZ_ZipCode = 5002")));
            // Each uploaded file yields one link row. "MD1_5001_pdf.txt" gives code MD1, zip code
            // 5001, type pdf.txt and two params of 0. string_agg joins the rows in zip code order.
            Assert.Equal("MD1 5001 pdf.txt 0 0, MD2 5002 jpg.bin 0 0", Db.Scalar(FentaLiaRun.DB, @"SELECT string_agg(concat_ws(' ', MBL_MD_Code, MBL_ZipCode, MBL_Type,
                MBL_Param1, MBL_Param2), ', ' ORDER BY MBL_ZipCode) FROM Media_BlobLink"));
            Assert.False(File.Exists(Path.Combine(mo_run.Media, "MD1_5001_pdf.txt")));
            Assert.False(File.Exists(Path.Combine(mo_run.Media, "MD2_5002_jpg.bin")));
        }

        [Fact]
        public void RefusedFilesMoveToBadFilesWithACounterAndAreLogged()
        {
            string ls_bad = Path.Combine(mo_run.Media, "Bad_Files");
            Assert.Equal("one part", File.ReadAllText(Path.Combine(ls_bad, "refused.txt")));
            Assert.Equal("one part again", File.ReadAllText(Path.Combine(ls_bad, "refused_1.txt")));
            // The % in each pattern stands for the media folder path in front of /Bad_Files.
            Assert.Equal(1, LogCount("E", "refused.txt moved to %/Bad_Files/refused.txt."));
            Assert.Equal(1, LogCount("E", "refused.txt moved to %/Bad_Files/refused_1.txt."));
            // A zip code of letters passes the name rules, but the database refuses the statement.
            Assert.True(File.Exists(Path.Combine(ls_bad, "MD3_ZIPX_txt.dat")));
            Assert.True(LogCount("E", "%SQL BLOB ERROR (%MD3_ZIPX_txt.dat)%") > 0);
            // With no link row for MD3, the refused statement left nothing in Media_BlobLink.
            Assert.Equal(0L, Db.Count(FentaLiaRun.DB, "SELECT count(*) FROM Media_BlobLink WHERE MBL_MD_Code = 'MD3'"));
        }

        [Fact]
        public void ConfiguresAndKeepsTheHeartbeatWhileRunningOnly()
        {
            // The info line must appear once, with the configured folder right after the colon.
            Assert.Equal(1, LogCount("I", "BLOB path configured:" + mo_run.Media));
            Assert.True(mo_run.RunningWithHit);
            // After the stop, the row must be back to an empty running mark and no check-in date,
            // unlike what RunningWithHit saw during the run.
            Assert.Equal(1L, Db.Count(FentaLiaRun.DB, "SELECT count(*) FROM A_Heartbeat WHERE HB_process = 'FentaLia' AND HB_running = '' AND HB_checkin_date IS NULL"));
            // The stop message is expected once, logged with type E.
            Assert.Equal(1, LogCount("E", "Service stopped."));
        }
    }

    [Collection(FentaLiaRun.DB)]
    public class FentaLiaConfigurationTests
    {
        [Fact]
        public void ShortFolderValueIsLoggedAndNothingIsUploaded()
        {
            // "ab" is a folder value the service is expected to reject with the message the wait
            // below looks for.
            using (FentaLiaRun.Seed("ab"))
            using (ServiceRun lo_run = new ServiceRun(FentaLiaRun.EXE))
            {
                lo_run.Start();
                Assert.True(ServiceRun.WaitFor(() => Db.Count(FentaLiaRun.DB, "SELECT count(*) FROM A_log WHERE msg = 'Wrong config value for FentaLiaDir.'") > 0));
            }
            // Read after the using block has stopped the service, so the count covers the whole
            // run.
            Assert.Equal(0L, Db.Count(FentaLiaRun.DB, "SELECT count(*) FROM Media_Zip"));
        }
    }

    public class FentaLiaWithoutServersTests
    {
        [Fact]
        public void UnreachableDatabaseErrorReachesTheEventLog()
        {
            // The second argument gives the server as localhost port 1, in host,port form. The
            // failed read of A_config is expected to reach the event log.
            using (ServiceRun lo_run = new ServiceRun(FentaLiaRun.EXE, "localhost,1"))
            {
                lo_run.Start();
                Assert.True(ServiceRun.WaitFor(() => lo_run.EventLog().Contains("CURSOR NOT OPENED: select cfg_value from A_config")));
            }
        }

        [Fact]
        public void AbsentComServerIsLoggedAndTheServiceKeepsRunning()
        {
            // With false as the third argument, the event log must report the absent COM server
            // within the 30 limit, and the service must still be running afterwards.
            using (ServiceRun lo_run = new ServiceRun(FentaLiaRun.EXE, "localhost", false))
            {
                lo_run.Start();
                Assert.True(ServiceRun.WaitFor(() => lo_run.EventLog().Contains("ArmSysCOM not present!!"), 30));
                Assert.True(lo_run.Running);
            }
        }
    }
}
