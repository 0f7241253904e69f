/*
 * Runs as a Windows service that, on a timer, reads a folder path and a wait time from the
 * A_config table. It then uploads each PDF in that folder whose name encodes a type, an id and an
 * index into a blob table for that index, renames the file as converted and sets the page's status
 * to 2. Every database call goes through the one static ArmDB connection, which is opened lazily
 * and opened again whenever mConnected is cleared. After a tick that uploads at least one file,
 * and at most once per 0.1 h, converted files are deleted unless their id is among each creator's
 * 30 newest converted pages.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.ServiceProcess;
using System.IO;
using System.Configuration.Install;
using System.Reflection;
using System.ComponentModel;
using System.Threading;
using System.Timers;
using System.Diagnostics;
using System.Data;
using System.Data.SqlClient;

using AlreRex;

namespace EAS_Service
{
    /// <summary>
    /// Holds the state shared by the timer ticks: the folder path (empty until read), the
    /// connection flag, the tables already checked and the time of the last cleanup.
    /// </summary>
    public class EAS_Service : ServiceBase
    {
        private const string SCREEN_NAME = "EAS service";
        private const string C_SERVER = "localhost";
        private const string C_DB = "LOCAL_SIFYB2";
        private const string C_USER = "sa";
        private const string C_PASS = "PASSWORD_PLACEHOLDER";
        private const string C_A_CONFIG_PATH = "EAS_DocumentServerDir";
        private const string C_A_CONFIG_INTERVAL = "EAS_WaitTime";
        /// <summary>
        /// Number of newest converted pages per creator whose files are kept; it goes into the TOP
        /// clause of both cleanup queries.
        /// </summary>
        private const long C_BCK_COUNT = 30;
        /// <summary>
        /// 0.1 hours is 6 minutes, the shortest gap between two cleanups.
        /// </summary>
        private const double C_CLEANING_INTERVAL = 0.1; //clean db every 0.1 h
        /// <summary>
        /// Static, so one connection handle serves every call in the process; all SQL helpers here
        /// go through it.
        /// </summary>
        private static ArmDB mo_armDB = new ArmDBClass();
        private IContainer components = null;
        private string ms_PDFPath = "";
        /// <summary>
        /// Keys are the type prefix joined to the index, for example "PR" + "172584247"; once a key
        /// is here, the table check for it is skipped until the service process restarts.
        /// </summary>
        private List<string> msa_testedIndexes = new List<string>();
        /// <summary>
        /// Created on the first start and kept across stop and start.
        /// </summary>
        private System.Timers.Timer mo_timer = null;
        private bool mConnected = false;
        private bool mStarted = false;
        /// <summary>
        /// Starts at DateTime.MinValue, so the first tick that uploads a file also runs a cleanup.
        /// </summary>
        private DateTime md_lastCleaningTime;

        /// <summary>
        /// Win32 Beep from kernel32, called only by beepTime.
        /// </summary>
        [DllImport("Kernel32.dll")]
        public static extern bool Beep(uint frequency, uint duration);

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
            this.ServiceName = "Service1";
        }

        public EAS_Service()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The first tick comes after 30 s; clearing the path makes that tick reload the folder and
        /// wait time from A_config, also after a restart.
        /// </summary>
        protected override void OnStart(string[] args)
        {
            if (mo_timer == null)
            {
                mo_timer = new System.Timers.Timer(30000);
                mo_timer.Elapsed += new System.Timers.ElapsedEventHandler(mo_timer_Elapsed);
            }
            ms_PDFPath = "";
            mStarted = true;
            mo_timer.Enabled = true;
        }

        /// <summary>
        /// Clearing mStarted first keeps a tick that is still running from re-enabling the timer in
        /// its finally block.
        /// </summary>
        protected override void OnStop()
        {
            mStarted = false;
            if (mo_timer != null)
            {
                mo_timer.Enabled = false;
            }
            DisconnectSQL();
            mConnected = false;
        }

        private void mo_timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // The timer is stopped while a tick runs so a slow scan or upload can't overlap with
            // the next tick; it's re-enabled at the end even after an exception, unless the service
            // was stopped meanwhile.
            mo_timer.Enabled = false;
            try
            {
                if (ms_PDFPath == "")
                {
                    #region

                    // Until the folder is read, every tick reads the settings again, connecting
                    // first when not connected.
                    if (mConnected || ConnectSQL(C_SERVER, C_DB, C_USER, C_PASS))
                    {
                        mConnected = true;
                        // The wait time is stored in seconds; a value of 60 gives a 60000 ms
                        // interval. A missing or non-numeric value throws before the path is set,
                        // so the next tick reads both again.
                        double interval = double.Parse(Get_A_Config(C_A_CONFIG_INTERVAL));
                        ms_PDFPath = Get_A_Config(C_A_CONFIG_PATH);
                        // Set while the timer is disabled, so the new interval applies once
                        // finally re-enables it.
                        mo_timer.Interval = interval * 1000;
                    }
                    #endregion
                }

                if (ms_PDFPath != "")
                {
                    if (UploadPDFFIles())
                    {
                        // Cleanup runs only after a tick that uploaded at least one file, and then
                        // only once 6 minutes have passed; without new files, old converted files
                        // stay.
                        if ( md_lastCleaningTime.AddHours(C_CLEANING_INTERVAL) < DateTime.Now)
                        {
                            #region Clean db
                            CleanBckFiles();
                            md_lastCleaningTime = DateTime.Now;
                            #endregion
                        }
                    }
                }
            }
            catch (System.Exception exc)
            {
                if (mConnected)
                {
                    // An entry that can't be written means the connection is lost: the flag stays
                    // cleared, so the next upload connects again.
                    mConnected = false;
                    LogMessage(exc, "E");
                    mConnected = true;
                }
            }
            finally
            {
                mo_timer.Enabled = mStarted;
            }
        }

        /// <summary>
        /// Sounds 700 Hz for 200 ms and then waits 300 ms on the calling thread.
        /// </summary>
        public static void beepTime()
        {
            Beep(700, 200);
            System.Threading.Thread.Sleep(300);
        }

        /// <summary>
        /// ArmDB.Connect signals failure with 0; any other value counts as connected.
        /// </summary>
        private bool ConnectSQL(string _server, string _database, string _user, string _password)
        {
            if (mo_armDB.Connect(_server, _database, _user, _password, SCREEN_NAME) == 0) return false;
            return true;
        }

        private void DisconnectSQL()
        {
            mo_armDB.Disconnect();
        }

        /// <summary>
        /// Returns the cursor handle from OpenSQL; 0 means failure and becomes a DataException
        /// carrying the connection's last error code and message, so callers only get non-zero
        /// handles, which they must close.
        /// </summary>
        private int OpenSQLSafe(ArmDB ao_DB, string as_Request)
        {
            int i = ao_DB.OpenSQL(as_Request, -1, -1);
            if (i == 0)
            {
                throw new System.Data.DataException("SQL ERROR: " + mo_armDB.LastErrorCode.ToString() + mo_armDB.LastErrorMessage);
            }
            return i;
        }
        /// <summary>
        /// Same contract as OpenSQLSafe, for statements that return no cursor.
        /// </summary>
        private void ExecuteSQLSafe(ArmDB ao_DB, string as_Request)
        {
            if (ao_DB.ExecuteSQL(as_Request) == 0)
            {
                throw new System.Data.DataException("SQL ERROR: " + mo_armDB.LastErrorCode.ToString() + mo_armDB.LastErrorMessage);
            }
        }

        /// <summary>
        /// Truncates first and then doubles each single quote, so "O'Brien" with a limit of 10
        /// becomes 'O''Brien'; the quoted text can be longer than _maxLen.
        /// </summary>
        private string sqlStr(string _str, int _maxLen)
        {
            if (_maxLen < _str.Length) _str = _str.Substring(0, _maxLen);
            return "'" + _str.Replace("'", "''") + "'";
        }

        /// <summary>
        /// Reads one value from A_config by key, with the key upper-cased: "EAS_WaitTime" is sent
        /// as 'EAS_WAITTIME'. Returns "" when no row matches, and the cursor is closed even if the
        /// read throws.
        /// </summary>
        private string Get_A_Config(string as_Key)
        {
            int l_cursor = 0;
            string ls_return = "";
            try
            {
                String strSQL = "select cfg_value from A_config where cfg_Key =" + sqlStr(as_Key.ToUpper(), as_Key.Length);

                l_cursor = OpenSQLSafe(mo_armDB, strSQL);

                if (mo_armDB.get_RowCount(l_cursor) > 0)
                {
                    object o = 0;
                    ls_return = (string)mo_armDB.GetFields(l_cursor, ref o);
                }
            }
            finally
            {
                if (l_cursor > 0) mo_armDB.Close(l_cursor);
                l_cursor = 0;
            }

            return ls_return;
        }

        /// <summary>
        /// Writes an entry through the A_log_ins procedure: user code 0, the log type cut to one
        /// character, stack trace, message and source cut to 4000 characters, and the service name.
        /// A failed write throws out of this method.
        /// </summary>
        private void LogMessage(System.Exception e, string as_logType)
        {
            string ls_logEntry = "EXEC A_log_ins $UCODE$,$LOGTYPE$,$MSG$,$APP$"
                .Replace("$UCODE$", "0")
                .Replace("$LOGTYPE$", sqlStr(as_logType, 1))
                .Replace("$MSG$", sqlStr(e.StackTrace + " : " + e.Message + " - " + e.Source, 4000))
                .Replace("$APP$", sqlStr(SCREEN_NAME, 50));

            ExecuteSQLSafe(mo_armDB, ls_logEntry);
        }

        /// <summary>
        /// Every file is tried, because the OR is applied after each call; the result is true if at
        /// least one file was uploaded. A missing folder throws out to the tick handler.
        /// </summary>
        private bool UploadPDFFIles()
        {
            bool result = false;

            //search dir
            DirectoryInfo di = new DirectoryInfo(ms_PDFPath);
            FileInfo[] files = di.GetFiles("*.PDF", SearchOption.TopDirectoryOnly);

            foreach (FileInfo file in files)
            {
                result |= SendToSql(file);
            }
            return result;
        }

        /// <summary>
        /// Returns true only when the file was stored, renamed and its page status updated; false
        /// means skipped for now, while errors in SQL or in the rename throw.
        /// </summary>
        private bool SendToSql(FileInfo ao_file)
        {
            Debug.Assert(ao_file != null);
            // A file still being written or held by another process is skipped and picked up on a
            // later tick.
            if (FileInUse(ao_file.FullName)) return false;
            //file=PR_12345_172584247_X.PDF?
            string[] ls_parts = Path.GetFileNameWithoutExtension(ao_file.Name).Split('_');

            // Expected name: TYPE_ID_INDEX_STATE.PDF, for example PR_12345_172584247_X.PDF; the
            // parts are split without the extension, so a converted file's fourth part is "2".
            Debug.Assert(ls_parts.Length >= 4);
            //naming error
            if (ls_parts.Length < 4) return false;

            //converted files
            if (ls_parts[3] == "2") return false; //file converted

            //only plain ids and indexes go into the statements
            int li_id;
            // Both go into SQL text, and the index also becomes part of a table name, so the id
            // must parse as an int and the index may hold only letters and digits.
            if (!int.TryParse(ls_parts[1], out li_id)) return false;
            foreach (char lc_char in ls_parts[2])
            {
                if (!char.IsLetterOrDigit(lc_char)) return false;
            }

            if (!mConnected)
            {
                if (!ConnectSQL(C_SERVER, C_DB, C_USER, C_PASS)) return false;
                mConnected = true;
            }

            string insertTmpl = "";
            string updateTmpl = "";

            // Any prefix other than PR or SO is a naming error, and the file is left as it is.
            switch (ls_parts[0])
            {
                // The id from the name is put into both templates here; the table index and the
                // user code are filled in later.
                case "PR":
                    insertTmpl = "INSERT INTO EAS_PriceRequestPageZip$TBL_INDEX$ (PRP_Id, PRPZ_Data) VALUES ("
                        + "$PRP_ID$, ?)".Replace("$PRP_ID$", ls_parts[1]);
                    updateTmpl = "UPDATE EAS_PriceRequestPage SET PRP_Status=2, Z_last_upd_user=$U_CODE$, "
                        +"Z_last_update_date=GetDate(), iConcurrency=iConcurrency+1 "
                        +"WHERE PRP_Id=$PRP_ID$".Replace("$PRP_ID$", ls_parts[1]);
                    break;
                case "SO":
                     insertTmpl = "INSERT INTO EAS_SalesOrderPageZip$TBL_INDEX$ (SLP_Id, SLPZ_Data) VALUES ("
                         + "$SLP_ID$, ?)".Replace("$SLP_ID$", ls_parts[1]);
                     updateTmpl = "UPDATE EAS_SalesOrderPage SET SLP_Status=2, Z_last_upd_user=$U_CODE$, "
                         + "Z_last_update_date=GetDate(), iConcurrency=iConcurrency+1 "
                        + "WHERE SLP_Id=$SLP_ID$".Replace("$SLP_ID$", ls_parts[1]);
                    break;
                default:
                    return false;
            }

            // The index selects the table, so files with different indexes go to different tables,
            // such as EAS_PriceRequestPageZip172584247.
            string tmplIndex = ls_parts[2];

            //create tables
            if (!msa_testedIndexes.Contains(ls_parts[0] + tmplIndex))
            {
                // Creates the blob table for this type and index if it doesn't exist, keyed on the
                // page id with a foreign key to the page table; the key is cached only after the
                // statement succeeds.
                switch (ls_parts[0])
                {
                    case "PR":
                        ExecuteSQLSafe(mo_armDB, @"if not exists (select * from dbo.sysobjects where id = object_id(N'[dbo].[EAS_PriceRequestPageZip$TBL_INDEX$]') and OBJECTPROPERTY(id, N'IsUserTable') = 1)
BEGIN
CREATE TABLE [dbo].[EAS_PriceRequestPageZip$TBL_INDEX$] (
    [PRP_Id] [int] NOT NULL ,
    [PRPZ_Data] [image] NOT NULL ,
    CONSTRAINT [PK_EAS_PriceRequestZip$TBL_INDEX$] PRIMARY KEY  CLUSTERED
    (
        [PRP_Id]
    )  ON [PRIMARY] ,
    CONSTRAINT [FK_EAS_PriceRequestPageZip$TBL_INDEX$_EAS_PriceRequestPage] FOREIGN KEY
    (
        [PRP_Id]
    ) REFERENCES [EAS_PriceRequestPage] (
        [PRP_Id]
    )
) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY]
END"
                            .Replace("$TBL_INDEX$", tmplIndex));
                        break;
                    case "SO":
                        ExecuteSQLSafe(mo_armDB, @"if not exists (select * from dbo.sysobjects where id = object_id(N'[dbo].[EAS_SalesOrderPageZip$TBL_INDEX$]') and OBJECTPROPERTY(id, N'IsUserTable') = 1)
BEGIN
CREATE TABLE [dbo].[EAS_SalesOrderPageZip$TBL_INDEX$] (
    [SLP_Id] [int] NOT NULL ,
    [SLPZ_Data] [image] NOT NULL ,
    CONSTRAINT [PK_EAS_SalesOrderZip$TBL_INDEX$] PRIMARY KEY  CLUSTERED
    (
        [SLP_Id]
    )  ON [PRIMARY] ,
    CONSTRAINT [FK_EAS_SalesOrderPageZip$TBL_INDEX$_EAS_SalesOrderPage] FOREIGN KEY
    (
        [SLP_Id]
    ) REFERENCES [EAS_SalesOrderPage] (
        [SLP_Id]
    )
) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY]
END"
                       .Replace("$TBL_INDEX$", tmplIndex));
                        break;
                }

                msa_testedIndexes.Add(ls_parts[0] + tmplIndex);
            }

            // The id is already in the statement; only the table index is still a placeholder
            // here.
            insertTmpl = insertTmpl.Replace("$TBL_INDEX$", tmplIndex);

            // The "?" in the insert statement is the blob parameter filled from the file contents.
            // Like OpenSQL and ExecuteSQL, it returns 0 on failure.
            if (mo_armDB.FileToBlobSQL(insertTmpl, ao_file.FullName, 9, 0) == 0)
            {
                throw new System.Data.DataException("SQL BLOB ERROR (" + ao_file.FullName + "): " 
                    + mo_armDB.LastErrorCode.ToString() + mo_armDB.LastErrorMessage);
            }

            //mark as converted
            ls_parts[3] = "2";
            // Renamed only after the blob insert succeeded: PR_12345_172584247_X.PDF becomes
            // PR_12345_172584247_2.PDF, which later scans skip. A failed insert leaves the name as
            // it is, so the file is tried again on a later tick.
            ao_file.MoveTo(Path.Combine(ao_file.DirectoryName, Join(ls_parts, "_") + ao_file.Extension));

            //mark as pdf (default value)
            updateTmpl = updateTmpl.Replace("$U_CODE$", "0");
            // Sets the page status to 2 with user code 0; by now the file already carries its
            // converted name.
            ExecuteSQLSafe(mo_armDB, updateTmpl);
           
            return true;
        }

        /// <summary>
        /// Opens both cursors before scanning so each file can be looked up, and closes them in
        /// finally even if a lookup or a delete throws.
        /// </summary>
        private void CleanBckFiles()
        {
            int l_RP_Cursor = 0;
            int l_SO_Cursor = 0;
            // For each creator, selects the ids of its 30 newest pages with status 2 by creation
            // date; files with these ids are kept.
            string ls_RP = @"SELECT EAS_PR1.PRP_Id
FROM EAS_PriceRequestPage EAS_PR1
WHERE   EAS_PR1.PRP_Status=2 AND 
        EAS_PR1.PRP_Id IN (  SELECT TOP $BCK_COUNT$ EAS_PR2.PRP_Id
                             FROM EAS_PriceRequestPage EAS_PR2
                             Where EAS_PR2.PRP_Status = 2 And EAS_PR2.Z_creator = EAS_PR1.Z_creator
                             ORDER BY EAS_PR2.Z_creation_date DESC)
GROUP BY EAS_PR1.Z_creator, EAS_PR1.PRP_Id
ORDER BY EAS_PR1.PRP_Id";

            string ls_SO = @"SELECT EAS_SO1.SLP_Id
FROM EAS_SalesOrderPage EAS_SO1
WHERE   EAS_SO1.SLP_Status=2 AND 
        EAS_SO1.SLP_Id IN ( SELECT TOP $BCK_COUNT$ EAS_SO2.SLP_Id
                             FROM EAS_SalesOrderPage EAS_SO2
                             Where EAS_SO2.SLP_Status = 2 And EAS_SO2.Z_creator = EAS_SO1.Z_creator
                             ORDER BY EAS_SO2.Z_creation_date DESC)
GROUP BY EAS_SO1.Z_creator, EAS_SO1.SLP_Id
ORDER BY EAS_SO1.SLP_Id";
            
            try
            {
                ls_RP = ls_RP.Replace("$BCK_COUNT$", C_BCK_COUNT.ToString());
                l_RP_Cursor = OpenSQLSafe(mo_armDB, ls_RP);

                ls_SO = ls_SO.Replace("$BCK_COUNT$", C_BCK_COUNT.ToString());
                l_SO_Cursor = OpenSQLSafe(mo_armDB, ls_SO);

                //search dir
                DirectoryInfo di = new DirectoryInfo(ms_PDFPath);
                FileInfo[] files = di.GetFiles("*.PDF", SearchOption.TopDirectoryOnly);

                foreach (FileInfo file in files)
                {
                    DeleteFileFromBck(file, l_RP_Cursor, l_SO_Cursor);
                }
            }
            finally
            {
                if (l_RP_Cursor != 0) mo_armDB.Close(l_RP_Cursor);
                l_RP_Cursor = 0;
                if (l_SO_Cursor != 0) mo_armDB.Close(l_SO_Cursor);
                l_SO_Cursor = 0;
            }
            md_lastCleaningTime = DateTime.Now;
        }

        /// <summary>
        /// Deletes a converted file (fourth name part "2") unless its id is found in the cursor for
        /// its type, where a non-negative Find result counts as found. Files that are in use,
        /// misnamed, not converted or of another type are left alone.
        /// </summary>
        private void DeleteFileFromBck(FileInfo ao_file, int al_RP_cursor, int al_SO_cursor)
        {
            Debug.Assert(ao_file != null);
            if (FileInUse(ao_file.FullName)) return;
            //file=PR_12345_172584247_X.PDF?
            string[] ls_parts = Path.GetFileNameWithoutExtension(ao_file.Name).Split('_');

            Debug.Assert(ls_parts.Length >= 4);
            //naming error
            if (ls_parts.Length < 4) return;

            //converted files
            if (ls_parts[3] != "2") return; //file not converted

            //find opens the cursor record with primary or secondary key set
            // to the value given by pst_key & pv_value.
            //Find takes 5 optional parameters that provide control over caching,locking and
            //binary search over contigious values of the key.

            object lo_column_name;
            object lo_column_value;
            switch (ls_parts[0])
            {
                case "PR":
                    lo_column_name = "PRP_Id";
                    lo_column_value = ls_parts[1];
                    if (mo_armDB.Find(al_RP_cursor, ref lo_column_name, ref lo_column_value, 0, 0) >= 0) return;
                    break;
                case "SO":
                    lo_column_name = "SLP_Id";
                    lo_column_value = ls_parts[1];
                    if (mo_armDB.Find(al_SO_cursor, ref lo_column_name, ref lo_column_value, 0, 0) >= 0) return;
                    break;
                default:
                    return;
            }

            ao_file.Delete();
        }

        /// <summary>
        /// Tries to open the file for reading and writing; any exception, such as another process
        /// holding it, counts as in use. The stream is closed at once.
        /// </summary>
        private bool FileInUse(string path)
        {
            try
            {
                using (FileStream fs = new FileStream(path, FileMode.OpenOrCreate))
                {

                }
                return false;
            }
            catch
            {
                return true;
            }
        }
    
        /// <summary>
        /// Puts the glue between items, so {"PR","12345","172584247","2"} with "_" gives
        /// "PR_12345_172584247_2"; "@" marks that nothing has been added yet.
        /// </summary>
        private string Join(string[] _array, string _glue)
        {
            string ls_result = "@";
            foreach (string ls_temp in _array)
            {
                if (ls_result == "@") ls_result = ls_temp;
                else ls_result += _glue + ls_temp;
            }

            return ls_result;
        }
    }
}
