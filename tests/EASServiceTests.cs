/*
 * Runs EAS_Service once against the LOCAL_SIFYB2 database and checks what the run left in the docs
 * folder and in the tables. The EASServiceRun constructor does all the work before any test runs.
 * It seeds page rows and writes page files, then starts the service with an empty folder setting
 * and sets the real folder only after the service has queried it. It then cuts the service's
 * database sessions and drops in one more file. xUnit builds the fixture once for EASServiceTests,
 * so the three tests only read the shared outcome and need no order among themselves.
 */
using System.IO;
using System.IO.Compression;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>
    /// One run of EAS_Service: its first ticks find no folder setting until the run sets it; then
    /// uploads, refused names and the cleaning, beside a file of an unknown type; then one upload
    /// after the service's connection was ended. The service is stopped once all results are in.
    /// </summary>
    public sealed class EASServiceRun
    {
        public const string DB = "LOCAL_SIFYB2";
        /// <summary>
        /// Full path of the folder the service scans; it is set in the constructor and read by
        /// every test.
        /// </summary>
        public readonly string Docs;

        public EASServiceRun()
        {
            // Dropping the Zip1 tables and truncating the others means every blob, log line and
            // concurrency value the tests read comes from this run. Rows 1001 to 1031 are 31
            // converted pages (status 2) of creator 9, created 1100 - i minutes ago. That makes
            // 1001 the oldest at 99 minutes and 1031 the newest at 69.
            Db.Scalar(DB, @"DROP TABLE IF EXISTS EAS_PriceRequestPageZip1, EAS_SalesOrderPageZip1;
                TRUNCATE A_log, EAS_PriceRequestPage, EAS_SalesOrderPage CASCADE;
                INSERT INTO EAS_PriceRequestPage (PRP_Id, Z_creator) VALUES (100, 1), (400, 4), (700, 7);
                INSERT INTO EAS_PriceRequestPage (PRP_Id, PRP_Status, Z_creator) VALUES (300, 2, 3);
                INSERT INTO EAS_SalesOrderPage (SLP_Id, Z_creator) VALUES (200, 1);
                INSERT INTO EAS_PriceRequestPage (PRP_Id, PRP_Status, Z_creator, Z_creation_date)
                    SELECT i, 2, 9, getdate() - (1100 - i) * interval '1 minute' FROM generate_series(1001, 1031) i");
            ServiceRun lo_run = new ServiceRun("EAS_Service/bin/Debug/net48/EAS_Service.exe");
            Docs = Directory.CreateDirectory(Path.Combine(lo_run.Dir, "docs")).FullName;
            // The first Configure leaves the folder setting empty, so the service's early ticks
            // find no folder. The usings are disposed in reverse order, so the service is stopped
            // before the configuration object is disposed.
            using (Db.Configure(DB, "EAS_DOCUMENTSERVERDIR", "", "EAS_WAITTIME", "1"))
            using (lo_run)
            {
                // PR_100 and SO_200 are the well formed _X uploads. The next five are the names
                // the refusal test expects to stay untouched. PR_1001 and PR_1031 are converted
                // files for the cleaning test.
                foreach (string ls_name in new[] { "PR_100_1_X.PDF", "SO_200_1_X.PDF", "PR_400_1.PDF", "PR_abc_1_X.PDF", "PR_400_a-b_X.PDF",
                    "XX_500_1_X.PDF", "PR_300_1_2.PDF", "PR_1001_1_2.PDF", "PR_1031_1_2.PDF" })
                {
                    File.WriteAllText(Path.Combine(Docs, ls_name), "page " + ls_name);
                }
                lo_run.Start();
                // Waits until a session named 'EAS service' is seen running a query that mentions
                // the folder setting. This means at least one tick has read the empty value before
                // the real folder is configured.
                ServiceRun.WaitFor(() => Db.Count(DB, "SELECT count(*) FROM pg_stat_activity WHERE application_name = 'EAS service' AND query LIKE '%EAS_DOCUMENTSERVERDIR%'") > 0);
                Db.Configure(DB, "EAS_DOCUMENTSERVERDIR", Docs);
                // The run goes on once both uploads have been renamed to _2 and the cleaning has
                // removed PR_1001_1_2.PDF, with 30 as the wait limit.
                ServiceRun.WaitFor(() => File.Exists(Path.Combine(Docs, "PR_100_1_2.PDF")) && File.Exists(Path.Combine(Docs, "SO_200_1_2.PDF"))
                    && !File.Exists(Path.Combine(Docs, "PR_1001_1_2.PDF")), 30);
                // Ending every backend of the service breaks its open connection. PR_700_1_X.PDF
                // is written only afterwards, so its upload shows the service works again after a
                // lost connection.
                Db.Scalar(DB, "SELECT pg_terminate_backend(pid) FROM pg_stat_activity WHERE application_name = 'EAS service'");
                File.WriteAllText(Path.Combine(Docs, "PR_700_1_X.PDF"), "page PR_700_1_X.PDF");
                ServiceRun.WaitFor(() => File.Exists(Path.Combine(Docs, "PR_700_1_2.PDF")), 30);
            }
        }
    }

    public class EASServiceTests : IClassFixture<EASServiceRun>
    {
        private readonly EASServiceRun mo_run;

        public EASServiceTests(EASServiceRun ao_run)
        {
            mo_run = ao_run;
        }

        [Theory]
        [InlineData("PR_100_1", "EAS_PriceRequestPage", "PRP")]
        [InlineData("SO_200_1", "EAS_SalesOrderPage", "SLP")]
        // The tick after the lost connection can't log its error; the one after it connects again.
        [InlineData("PR_700_1", "EAS_PriceRequestPage", "PRP")]
        public void UploadsZippedPageAndMarksItConverted(string as_name, string as_table, string as_prefix)
        {
            Assert.False(File.Exists(Path.Combine(mo_run.Docs, as_name + "_X.PDF")));
            Assert.True(File.Exists(Path.Combine(mo_run.Docs, as_name + "_2.PDF")));
            // The id is the second part of the name: "PR_100_1" splits into PR, 100 and 1, giving
            // 100.
            int ll_id = int.Parse(as_name.Split('_')[1]);
            // The blob is read from the table's Zip1 companion, in the column named by the prefix
            // plus Z_Data; for PRP that is PRPZ_Data in EAS_PriceRequestPageZip1.
            byte[] lo_zip = (byte[])Db.Scalar(EASServiceRun.DB, "SELECT " + as_prefix + "Z_Data FROM " + as_table + "Zip1 WHERE " + as_prefix + "_Id = @p0", ll_id);
            using (ZipArchive lo_archive = new ZipArchive(new MemoryStream(lo_zip)))
            using (StreamReader lo_entry = new StreamReader(lo_archive.Entries[0].Open()))
            {
                // The archive's first entry must hold exactly the text the fixture wrote into the
                // _X file.
                Assert.Equal("page " + as_name + "_X.PDF", lo_entry.ReadToEnd());
            }
            Assert.Equal(0L, Db.Count(EASServiceRun.DB, "SELECT count(*) FROM A_log WHERE msg LIKE @p0", "%" + as_name + "_X.PDF%"));
            // Exactly one row with this id must have status 2 and iConcurrency 1.
            Assert.Equal(1L, Db.Count(EASServiceRun.DB, "SELECT count(*) FROM " + as_table + " WHERE " + as_prefix + "_Status = 2 AND iConcurrency = 1 AND " + as_prefix + "_Id = @p0", ll_id));
        }

        [Fact]
        public void RefusedAndConvertedNamesStayAndAreNotInserted()
        {
            // PR_400_1.PDF lacks the _X ending, and PR_abc and PR_400_a-b carry letters where
            // numbers go. XX is neither PR nor SO, and PR_300_1_2.PDF already has the _2 ending.
            // Each must stay in place with no log line naming it.
            foreach (string ls_name in new[] { "PR_400_1.PDF", "PR_abc_1_X.PDF", "PR_400_a-b_X.PDF", "XX_500_1_X.PDF", "PR_300_1_2.PDF" })
            {
                Assert.True(File.Exists(Path.Combine(mo_run.Docs, ls_name)), ls_name);
                Assert.Equal(0L, Db.Count(EASServiceRun.DB, "SELECT count(*) FROM A_log WHERE msg LIKE @p0", "%" + ls_name + "%"));
            }
            // Only pages 100 and 700 may have blobs, and the rows of 300 and 400 must still have
            // iConcurrency 0.
            Assert.Equal(0L, Db.Count(EASServiceRun.DB, "SELECT count(*) FROM EAS_PriceRequestPageZip1 WHERE PRP_Id NOT IN (100, 700)"));
            Assert.Equal(0L, Db.Count(EASServiceRun.DB, "SELECT count(*) FROM EAS_PriceRequestPage WHERE PRP_Id IN (300, 400) AND iConcurrency <> 0"));
        }

        [Fact]
        public void CleaningDeletesConvertedFilesBeyondTheCreatorsLast30()
        {
            // Creator 9 has 31 converted pages, and the oldest, 1001, is the one beyond the last
            // 30. Its file is gone, while that of the newest, 1031, stays.
            Assert.False(File.Exists(Path.Combine(mo_run.Docs, "PR_1001_1_2.PDF")));
            Assert.True(File.Exists(Path.Combine(mo_run.Docs, "PR_1031_1_2.PDF")));
        }
    }
}
