using System.IO;
using System.IO.Compression;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>
    /// One run of EAS_Service: uploads, refused names and the cleaning in its first tick, then a
    /// file of an unknown type; the service is stopped once all results are in.
    /// </summary>
    public sealed class EASServiceRun
    {
        public const string DB = "LOCAL_SIFYB2";
        public readonly string Docs;

        public EASServiceRun()
        {
            Db.Scalar(DB, @"DROP TABLE IF EXISTS EAS_PriceRequestPageZip1, EAS_SalesOrderPageZip1;
                TRUNCATE A_log, EAS_PriceRequestPage, EAS_SalesOrderPage CASCADE;
                INSERT INTO EAS_PriceRequestPage (PRP_Id, Z_creator) VALUES (100, 1), (400, 4);
                INSERT INTO EAS_PriceRequestPage (PRP_Id, PRP_Status, Z_creator) VALUES (300, 2, 3);
                INSERT INTO EAS_SalesOrderPage (SLP_Id, Z_creator) VALUES (200, 1);
                INSERT INTO EAS_PriceRequestPage (PRP_Id, PRP_Status, Z_creator, Z_creation_date)
                    SELECT i, 2, 9, getdate() - (1100 - i) * interval '1 minute' FROM generate_series(1001, 1031) i");
            ServiceRun lo_run = new ServiceRun("002_EASService/bin/Debug/net48/EAS_Service.exe");
            using (Db.Configure(DB, "EAS_DOCUMENTSERVERDIR", Docs = Directory.CreateDirectory(Path.Combine(lo_run.Dir, "docs")).FullName, "EAS_WAITTIME", "1"))
            using (lo_run)
            {
                foreach (string ls_name in new[] { "PR_100_1_X.PDF", "SO_200_1_X.PDF", "PR_400_1.PDF", "PR_abc_1_X.PDF", "PR_400_a-b_X.PDF",
                    "PR_300_1_2.PDF", "PR_1001_1_2.PDF", "PR_1031_1_2.PDF" })
                {
                    File.WriteAllText(Path.Combine(Docs, ls_name), "page " + ls_name);
                }
                lo_run.Start();
                ServiceRun.WaitFor(() => File.Exists(Path.Combine(Docs, "PR_100_1_2.PDF")) && File.Exists(Path.Combine(Docs, "SO_200_1_2.PDF"))
                    && !File.Exists(Path.Combine(Docs, "PR_1001_1_2.PDF")));
                File.WriteAllText(Path.Combine(Docs, "XX_500_1_X.PDF"), "unknown type");
                ServiceRun.WaitFor(() => Db.Count(DB, "SELECT count(*) FROM A_log WHERE logtype = 'E' AND msg LIKE '%XX_500_1_X.PDF%'") > 0, 30);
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
        public void UploadsZippedPageAndMarksItConverted(string as_name, string as_table, string as_prefix)
        {
            Assert.False(File.Exists(Path.Combine(mo_run.Docs, as_name + "_X.PDF")));
            Assert.True(File.Exists(Path.Combine(mo_run.Docs, as_name + "_2.PDF")));
            int ll_id = int.Parse(as_name.Split('_')[1]);
            byte[] lo_zip = (byte[])Db.Scalar(EASServiceRun.DB, "SELECT " + as_prefix + "Z_Data FROM " + as_table + "Zip1 WHERE " + as_prefix + "_Id = @p0", ll_id);
            using (ZipArchive lo_archive = new ZipArchive(new MemoryStream(lo_zip)))
            using (StreamReader lo_entry = new StreamReader(lo_archive.Entries[0].Open()))
            {
                Assert.Equal("page " + as_name + "_X.PDF", lo_entry.ReadToEnd());
            }
            Assert.Equal(0L, Db.Count(EASServiceRun.DB, "SELECT count(*) FROM A_log WHERE msg LIKE @p0", "%" + as_name + "_X.PDF%"));
            Assert.Equal(1L, Db.Count(EASServiceRun.DB, "SELECT count(*) FROM " + as_table + " WHERE " + as_prefix + "_Status = 2 AND iConcurrency = 1 AND " + as_prefix + "_Id = @p0", ll_id));
        }

        [Fact]
        public void RefusedAndConvertedNamesStayAndAreNotInserted()
        {
            foreach (string ls_name in new[] { "PR_400_1.PDF", "PR_abc_1_X.PDF", "PR_400_a-b_X.PDF", "PR_300_1_2.PDF" })
            {
                Assert.True(File.Exists(Path.Combine(mo_run.Docs, ls_name)), ls_name);
            }
            Assert.Equal(0L, Db.Count(EASServiceRun.DB, "SELECT count(*) FROM EAS_PriceRequestPageZip1 WHERE PRP_Id <> 100"));
            Assert.Equal(0L, Db.Count(EASServiceRun.DB, "SELECT count(*) FROM EAS_PriceRequestPage WHERE PRP_Id IN (300, 400) AND iConcurrency <> 0"));
        }

        [Fact]
        public void CleaningDeletesConvertedFilesBeyondTheCreatorsLast30()
        {
            Assert.False(File.Exists(Path.Combine(mo_run.Docs, "PR_1001_1_2.PDF")));
            Assert.True(File.Exists(Path.Combine(mo_run.Docs, "PR_1031_1_2.PDF")));
        }

        [Fact]
        public void UnknownTypeIsLoggedAsError()
        {
            Assert.True(Db.Count(EASServiceRun.DB, "SELECT count(*) FROM A_log WHERE logtype = 'E' AND app = 'EAS service' AND msg LIKE '%SQL BLOB ERROR%XX_500_1_X.PDF%'") > 0);
            Assert.True(File.Exists(Path.Combine(mo_run.Docs, "XX_500_1_X.PDF")));
        }
    }
}
