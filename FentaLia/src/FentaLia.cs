/*
 * Runs as a Windows service that uploads files from a configured folder into the database on a
 * timer. OnStart creates the shared database object and a timer whose first tick comes after 30
 * seconds. That tick reads the folder and interval from A_config, prepares the Bad_Files folder
 * and its log file, retimes the timer and sets up the heartbeat. Later ticks send a heartbeat hit
 * and pass each top-level file to SendToSql, which stores, links and deletes it or moves it to
 * Bad_Files. One mutex shared by start, stop and ticks keeps them from running at once.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ServiceProcess;
using System.Threading;
using System.Runtime.InteropServices;

namespace FentaLia
{
    /// <summary>
    /// Static members hold the database object, mutex and log file path used by the static SQL and
    /// logging helpers; CArmHeartBeat reaches the database through these helpers.
    /// </summary>
    public class FentaLia : ServiceBase
    {
        [DllImport("Kernel32.dll")]
        public static extern bool Beep(UInt32 frequency, UInt32 duration);
        private const string SCREEN_NAME = "NORVOTEC service";
        private const string HB_NAME = "FentaLia";
        const string C_SERVER = "db-server.example";
        const string C_DB = "SIFYB2";
        const string C_USER = "batch_user";
        const string C_PASS = "<password>";
        private const string C_A_CONFIG_PATH = "FentaLiaDir";
        private const string C_A_CONFIG_INTERVAL = "NORVOTEC_WaitTime";
        private const string C_ERROR_FILES = "Bad_Files";

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Upload folder. An empty string means settings are not loaded, which makes the next tick
        /// load them; start and stop both reset it.
        /// </summary>
        private string ms_BLOBPath = "";

        private System.Threading.Timer mo_timer;
        /// <summary>
        /// Log file inside Bad_Files; while it is empty, LogToFile writes to the Windows event log
        /// instead.
        /// </summary>
        private static string ms_errorFile = "";
        private static System.Threading.Mutex mo_mutex = null;
        private CArmHeartBeat mo_heartBeat = new CArmHeartBeat();


        /// <summary>
        /// Stays null if creating it fails, and OnStart then returns without creating a timer.
        /// </summary>
        public static AlreRex.ArmDB mo_armDB = null;


        public FentaLia()
        {
            InitializeComponent();
        }

        protected override void OnStart(string[] args)
        {
            try
            {
                FentaLia.LogToFile("Starting ....");
                if (mo_armDB == null)
                {
                    try
                    {
                        mo_armDB = new AlreRex.ArmDB();
                    }
                    catch (Exception e)
                    {
                        FentaLia.LogToFile("ArmSysCOM not present!!");
                        FentaLia.LogToFile(e.StackTrace);
                        FentaLia.LogToFile(e.Message);
                    }
                }
                // Without the database object no timer exists, so the service runs but never
                // uploads.
                if (mo_armDB == null) { return; }

                if (mo_timer == null)
                {
                    // Created owned by this thread, so no tick can proceed until the ReleaseMutex
                    // below. A later start takes the existing mutex with WaitOne instead.
                    mo_mutex = new Mutex(true);
                    mo_timer = new System.Threading.Timer(mo_timer_Elapsed, mo_mutex, 30000, 30000);
                }
                else
                {
                    if (mo_mutex == null) { FentaLia.LogToFile("Cannot get mutex"); }
                    mo_mutex.WaitOne();
                }

                // Clearing the path makes the next tick reload settings, and the timer goes back
                // to its 30-second wait.
                ms_BLOBPath = "";
                mo_timer.Change(30000, 30000);

                // Must run on the thread that acquired the mutex; until it runs, ticks skip.
                mo_mutex.ReleaseMutex();
            }
            catch (Exception e) {
                FentaLia.LogToFile(e.StackTrace);
                FentaLia.LogToFile(e.Message);

                FentaLia.LogToFile("Started with errors!!!");
            }

        }

        /// <summary>
        /// Taking the mutex makes stop wait for a running tick before marking the heartbeat not
        /// running and halting the timer. The finally block disconnects and releases the mutex even
        /// after an error.
        /// </summary>
        protected override void OnStop()
        {
            try
            {
                if (mo_mutex == null) { return; }
                if (mo_timer == null) { return; }

                mo_mutex.WaitOne();
                if (mo_heartBeat.Enabled)
                {
                    mo_heartBeat.HeartBeatEnable(HB_NAME, false);
                }
                if    (mo_timer != null)
                {

                    mo_timer.Change(Timeout.Infinite, Timeout.Infinite);
                    ms_BLOBPath = "";
                    LogError("Service stopped.", "E");
                }
            }
            catch (Exception e)
            {
                FentaLia.LogToFile(e.StackTrace);
                FentaLia.LogToFile(e.Message);

                FentaLia.LogToFile("Stopped with errors!!!");
            }
            finally
            {
                DisconnectSQL();
                if (mo_mutex != null) { mo_mutex.ReleaseMutex(); }
            }
        }

        /// <summary>
        /// A tick skips at once when another tick, start or stop holds the mutex, so ticks never
        /// overlap; a skipped tick leaves the connection of the one running alone.
        /// </summary>
        private void mo_timer_Elapsed(object _state)
        {
            if (!mo_mutex.WaitOne(0, true))
            {
                return;
            }
            try
            {
                if (ms_BLOBPath == "")
                {
                    // The first tick after start loads settings; a value of two characters or
                    // fewer is rejected and retried on the next tick. A missing or non-numeric
                    // interval throws before the path is set, so it is retried too.
                    Double lr_timerIntervalSecs = Double.Parse(Get_A_Config(C_A_CONFIG_INTERVAL));
                    ms_BLOBPath = Get_A_Config(C_A_CONFIG_PATH).Trim();
                    if (ms_BLOBPath.Length > 2)
                    {
                        if (!System.IO.Directory.Exists(ms_BLOBPath + "\\" + C_ERROR_FILES))
                        {
                            System.IO.Directory.CreateDirectory(ms_BLOBPath + "\\" + C_ERROR_FILES);
                        }
                        ms_errorFile = ms_BLOBPath + "\\" + C_ERROR_FILES + "\\logfile.txt";
                        // Due time 0 fires the next tick at once, and later ticks use the
                        // configured interval; for example, 2.5 gives 2500 ms. That immediate tick
                        // finds the mutex still held by this tick and skips.
                        mo_timer.Change(0, (int) (lr_timerIntervalSecs *1000));
                        LogError("BLOB path configured:" + ms_BLOBPath, "I");
                        // Heartbeat failures are only logged, and uploads proceed either way. If
                        // config succeeded but the test failed, Enabled stays true, so hits are
                        // still sent.
                        if (mo_heartBeat.HeartBeatConfig(HB_NAME))
                        {
                            if (mo_heartBeat.HeartbeatTest(HB_NAME))
                            {
                                mo_heartBeat.HeartBeatEnable(HB_NAME, true);
                            }
                            else
                            {
                                LogError("HeartBeat test failed!", "E");
                            }
                        }
                        else
                        {
                            LogError("HeartBeat config failed!", "E");
                        }

                    }
                    else
                    {
                        LogError("Wrong config value for FentaLiaDir.", "E");
                        // The timer keeps its 30-second period here, so the next tick retries the
                        // settings.
                        DisconnectSQL();
                        ms_BLOBPath = "";

                    }
                }

                // Checked again so the tick that loads settings also uploads in the same run.
                if (ms_BLOBPath != "")
                {
                    if (mo_heartBeat.Enabled)
                    {
                        mo_heartBeat.HeartBeatHit(HB_NAME);
                    }
                    UploadFiles();
                }
            }
            catch (Exception ex)
            {
                LogMessage(ex, "E");
            }
            finally
            {
                // The connection is dropped after each tick that runs; the next database call
                // reconnects through the Safe helpers.
                if (mo_armDB.IsConnected != 0) { DisconnectSQL(); }
            }
            mo_mutex.ReleaseMutex();
        }
       
        /// <summary>
        /// Sounds a 700 Hz tone for 200 ms, then blocks the calling thread for 300 ms.
        /// </summary>
        public static void beepTime()
        {
            Beep(700, 200);
            System.Threading.Thread.Sleep(300);
        }

        /// <summary>
        /// Returns false without throwing when the database object is missing or Connect returns
        /// zero.
        /// </summary>
        private static bool ConnectSQL(string _server, string _database, string _user, string _password)
        {
            if (mo_armDB == null) {
                LogToFile("Connect failed! Armsyscom no present!");
                return false;
            }
            
            if (mo_armDB.Connect(_server, _database, _user, _password, SCREEN_NAME) == 0) { return false; }
            return true;
        }

        private static void DisconnectSQL()
        {
            if (mo_armDB != null) { mo_armDB.Disconnect(); }
        }

        /// <summary>
        /// Connects on demand, then opens a cursor. A zero handle becomes a DataException carrying
        /// the collected SQL errors; callers close the returned handle with mo_armDB.Close.
        /// </summary>
        public static Int32 OpenSQLSafe(string as_Request)
        {
            if (mo_armDB.IsConnected == 0 && !ConnectSQL(C_SERVER, C_DB, C_USER, C_PASS))
            {
                throw new System.Data.DataException("CURSOR NOT OPENED: " + as_Request);
            }


            Int32 handle = mo_armDB.OpenSQL(as_Request, -1, -1);
            if (handle == 0)
            {
                throw new System.Data.DataException("SQL ERROR: " + ConcatSQLErrors());
            }
            return handle;
        }

        /// <summary>
        /// Uses the same connect-on-demand rule as OpenSQLSafe, for statements that return no rows.
        /// </summary>
        public static void ExecuteSQLSafe(string as_Request)
        {
            if (mo_armDB.IsConnected == 0 && !ConnectSQL(C_SERVER, C_DB, C_USER, C_PASS))
            {
                throw new System.Data.DataException( "REQUEST NOT EXECUTED: " + as_Request);
            }

            if (mo_armDB.ExecuteSQL(as_Request) == 0)
            {
                throw new System.Data.DataException("SQL ERROR: " + ConcatSQLErrors());
            }
        }

        /// <summary>
        /// A failing statement moves the file into Bad_Files before throwing. A failed connection
        /// throws without moving it, so the file stays in the upload folder for a later tick.
        /// </summary>
        private void ExecuteSQLSafeFile(string as_Request, FileInfo ao_fileToMove)
        {
            if (mo_armDB.IsConnected == 0 && !ConnectSQL(C_SERVER, C_DB, C_USER, C_PASS))
            {
                throw new System.Data.DataException("FILE NOT PROCESSED: " + as_Request);
            }

            if (mo_armDB.ExecuteSQL(as_Request) == 0)
            {
                // The message is built before the move, because the move logs by running another
                // statement.
                string ls_errorMessage = "SQL ERROR: " + ConcatSQLErrors();
                MoveFileToBadFiles(ao_fileToMove);
                throw new System.Data.DataException(ls_errorMessage);
            }
        }


        /// <summary>
        /// Truncates to _maxLen, then doubles single quotes and wraps the result in quotes. For
        /// example, ab'cd with limit 3 becomes ab' and then 'ab''' ; because truncation comes
        /// first, the result can be longer than the limit.
        /// </summary>
        private static string sqlStr(string _str, int _maxLen)
        {
            if (_maxLen < _str.Length) { _str = _str.Substring(0, _maxLen); }
            return "'" + _str.Replace("'", "''") + "'";
        }

        /// <summary>
        /// Returns the first row's value for the upper-cased key, or an empty string when no row
        /// matches. The finally block closes the handle even when reading fails.
        /// </summary>
        private string Get_A_Config(string as_Key)
        {
            Int32 ll_handle = 0;
            string ls_cfg = "";

            try
            {
                ll_handle = OpenSQLSafe("select cfg_value from A_config where cfg_Key ='" + as_Key.ToUpper() + "'");
                if (mo_armDB.get_RowCount(ll_handle) > 0)
                {
                    object varField;
                    // Field 0 selects the first column by position rather than by name.
                    varField = 0;
                    ls_cfg = (string)mo_armDB.GetFields(ll_handle, ref varField);
                }

            }
            finally
            {
                if (ll_handle > 0) { mo_armDB.Close(ll_handle); }
                ll_handle = 0;
            }

            return ls_cfg;

        }

        public static void LogMessage(Exception e, string as_logType)
        {
            LogError(e.StackTrace + " : " + e.Message, as_logType);
        }


        /// <summary>
        /// Inserts through A_log_ins when a connection is available, otherwise falls back to
        /// LogToFile. The type is cut to 1 character, the message to 4000 and the app name plus
        /// version to 50. A failing insert is written to LogToFile instead of throwing.
        /// </summary>
        private static void LogError(string as_logMsg, string as_logType)
        {
            if (mo_armDB.IsConnected == 0 && !ConnectSQL(C_SERVER, C_DB, C_USER, C_PASS))
            {
                LogToFile(as_logMsg);
                return;
            }

            string ls_sql;
            ls_sql = "EXEC A_log_ins $UCODE$,$LOGTYPE$,$MSG$,$APP$".Replace("$UCODE$", "0");
            ls_sql = ls_sql.Replace("$LOGTYPE$", sqlStr(as_logType, 1));
            ls_sql = ls_sql.Replace("$MSG$", sqlStr(as_logMsg, 4000));
            ls_sql = ls_sql.Replace("$APP$", sqlStr(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name + " " + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString(), 50));

            if (mo_armDB.ExecuteSQL(ls_sql) == 0)
            {
                LogToFile("SQL ERROR: " + ConcatSQLErrors());
            }

        }

        /// <summary>
        /// Uses the event log until the first tick sets the log file path. Each call opens the
        /// file, appends one timestamped line and closes it.
        /// </summary>
        public static void LogToFile(string _message)
        {
            if (ms_errorFile == "")
            {
                AddToLog(_message);
                return;
            }

            StreamWriter sw;

            if (!File.Exists(ms_errorFile)) { sw = new StreamWriter(ms_errorFile); } else { sw = File.AppendText(ms_errorFile); }

            sw.WriteLine(DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString() + ": " + _message);
            sw.Close();
        }

        /// <summary>
        /// Pairs codes and messages by index into code:message entries joined by commas; codes
        /// {1,2} with messages {a,b} give 1:a, 2:b. A null message list gives an empty string.
        /// </summary>
        private static string ConcatSQLErrors()
        {
            string ls_return;
            ls_return = "";
            if (mo_armDB.SQLErrorMessages == null)
            {
                return ls_return;
            }

            object[] lo_errorCodes = (object[])mo_armDB.SQLErrorCodes;
            object[] lo_errorMessages = (object[])mo_armDB.SQLErrorMessages;

            for (long i = 0; i < lo_errorCodes.Length; i++)
            {
                if (ls_return != "")
                {
                    ls_return = ls_return + ", ";
                }
                ls_return = ls_return + lo_errorCodes[i] + ":" + lo_errorMessages[i];
            }
            return ls_return;
        }

        

        /// <summary>
        /// Passes each file directly in the upload folder to SendToSql and reports whether any was
        /// stored. An exception from one file ends the loop, and the remaining files wait for the
        /// next tick.
        /// </summary>
        private bool UploadFiles() {
            bool lb_changed = false;
            DirectoryInfo dir = new DirectoryInfo(ms_BLOBPath);
            foreach (FileInfo file in dir.GetFiles("*.*", SearchOption.TopDirectoryOnly))
            {
                lb_changed |= SendToSql(file);
            }
            return lb_changed;
        }

        /// <summary>
        /// Splits the name on underscores into code, zip code and type, so doc_123_photo.jpg gives
        /// code doc, zip 123 and type photo.jpg; parts after the third are ignored. Fewer than
        /// three parts, or a zip part with non-alphanumeric characters, sends the file to
        /// Bad_Files.
        /// </summary>
        private bool SendToSql(FileInfo ao_file)
        {
            // A file that fails to open is skipped and retried on a later tick.
            if (FileInUse(ao_file.FullName)) { return false; }

            string[] ls_parts = ao_file.Name.Split('_');
            if (ls_parts.Length < 3 || !ls_parts[1].All(char.IsLetterOrDigit))
            {
                MoveFileToBadFiles(ao_file);
                return false;
            }
            // A failed connection leaves the file in place for a later tick.
            if (mo_armDB.IsConnected == 0 && !ConnectSQL(C_SERVER, C_DB, C_USER, C_PASS))
            {
                return false;
            }

            String ls_sql;

            ls_sql = "EXEC Media_Zip_ins $ZipCode$, ?".Replace("$ZipCode$", ls_parts[1]);

            // The file path is sent with a statement holding one ? placeholder. A zero return
            // moves the file to Bad_Files and throws, which ends this tick's uploads.
            if (mo_armDB.FileToBlobSQL(ls_sql, ao_file.FullName, 0, 0) == 0) {
                String ls_errorMessage = "SQL BLOB ERROR (" + ao_file.FullName + "): " + ConcatSQLErrors();
                MoveFileToBadFiles(ao_file);
                throw new System.Data.DataException(ls_errorMessage);
            }

            ls_sql = "EXEC Media_BlobLink_ins '$MD_Code$', $ZipCode$, '$Type$', 0, 0".Replace("$ZipCode$", ls_parts[1]);
            ls_sql = ls_sql.Replace("$MD_Code$", ls_parts[0].Replace("'", "''"));
            ls_sql = ls_sql.Replace("$Type$", ls_parts[2].Replace("'", "''"));
            // The file is deleted only after both the blob insert and the link insert succeed. A
            // failed link after a stored blob sends the file to Bad_Files.
            ExecuteSQLSafeFile(ls_sql, ao_file);
            ao_file.Delete();
            return true;
        }

        /// <summary>
        /// Finds a free name by adding _1, _2 and so on before the extension; scan.pdf becomes
        /// scan_1.pdf if scan.pdf already exists there. MoveTo updates FullName, so the log shows
        /// the new location.
        /// </summary>
        private void MoveFileToBadFiles(FileInfo ao_file)
        {
            string ls_originalName = ao_file.Name;
            string ls_newName = ao_file.Name;
            Int32 ll_i = 0;

            while (File.Exists(ms_BLOBPath + "\\" + C_ERROR_FILES + "\\" + ls_newName))
            {
                ll_i++;
                ls_newName = ao_file.Name.Substring(0, ao_file.Name.Length - ao_file.Extension.Length) + "_" + ll_i + ao_file.Extension;
            }

            ao_file.MoveTo(ms_BLOBPath + "\\" + C_ERROR_FILES + "\\" + ls_newName);
            LogError(ls_originalName + " moved to " + ao_file.FullName + ".", "E");
        }
        /// <summary>
        /// Creates the event source on first use under the log named below, then writes the message
        /// as one entry.
        /// </summary>
        public static void AddToLog(string message)
        {
            string eventSourceName = FentaLia.HB_NAME, logName = "Media mamanger Log";
            if (!System.Diagnostics.EventLog.SourceExists(eventSourceName))
                System.Diagnostics.EventLog.CreateEventSource(eventSourceName, logName);

            EventLog ELog = new EventLog();
            ELog.Source = eventSourceName;
            ELog.WriteEntry(message);
        }

        /// <summary>
        /// Reports the file as in use whenever opening it throws, for any reason; otherwise the
        /// stream is closed at once.
        /// </summary>
        private bool FileInUse(string path)
        {
            try
            {
                using (FileStream fs = new FileStream(path, FileMode.OpenOrCreate)) { }
                return false;
            }
            catch
            {
                return true;
            }
        }
        /// <summary>
        /// Puts _glue between values, so {a,b} with a comma gives a,b. The @ marks that nothing has
        /// been added yet, so an empty array returns @.
        /// </summary>
        private string Join(string[] _array, string _glue)
        {
            string ls_txt = "@";
            foreach (string ls_val in _array)
            {
                if (ls_txt == "@") { ls_txt = ls_val; } else { ls_txt = ls_txt + _glue + ls_val; }
            }
            return ls_txt;
        }

        /// <summary>
        /// Disposes the component container when called from Dispose, then lets ServiceBase clean
        /// up.
        /// </summary>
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
            components = new System.ComponentModel.Container();
            this.ServiceName = "Service1";
        }

    }
}
