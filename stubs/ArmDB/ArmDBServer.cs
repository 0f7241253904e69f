// Stand-in for the native ArmDB COM server (ArmDBClass's CLSID): the members that EAS_Service and
// FentaLia call do their work against PostgreSQL, which stands in for SQL Server; every other
// member throws NotSupportedException. libole32.so hands it out through Create().
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using AlreRex;
using Npgsql;

namespace ArmDBStub
{
    [ClassInterface(ClassInterfaceType.None)]
    public class ArmDBServer : IArmDB
    {
        private class Cursor
        {
            public List<string> Names = new List<string>();
            public List<object[]> Rows = new List<object[]>();
        }

        private NpgsqlConnection mo_connection;
        private readonly Dictionary<int, Cursor> mo_cursors = new Dictionary<int, Cursor>();
        private int ml_lastHandle;
        private int ml_lastErrorCode;
        private string ms_lastErrorMessage = "";
        private object[] mo_errorCodes = new object[0];
        private object[] mo_errorMessages = new object[0];

        /// <summary>
        /// Called by libole32.so's CoCreateInstance: the IUnknown that serves as the COM object.
        /// </summary>
        public static IntPtr Create()
        {
            return Marshal.GetIUnknownForObject(new ArmDBServer());
        }

        /// <summary>
        /// Runs a member's work; any exception is recorded as the last error and answered with 0
        /// (Find's "not found" and GetFields' null where those fit).
        /// </summary>
        private T Guarded<T>(Func<T> ao_work, T ao_failure)
        {
            try
            {
                return ao_work();
            }
            catch (Exception e)
            {
                ml_lastErrorCode = e.HResult;
                ms_lastErrorMessage = e.Message;
                mo_errorCodes = new object[] { ml_lastErrorCode };
                mo_errorMessages = new object[] { ms_lastErrorMessage };
                return ao_failure;
            }
        }

        /// <summary>
        /// ARMDB_SERVER, when set, replaces Server; a port follows the host after a comma, as in
        /// SQL Server's "host,port".
        /// </summary>
        public int Connect(string Server, string Database, string User, string Password, string Application)
        {
            return Guarded(() =>
            {
                Disconnect();
                string[] ls_server = (Environment.GetEnvironmentVariable("ARMDB_SERVER") ?? Server).Split(',');
                NpgsqlConnectionStringBuilder lo_builder = new NpgsqlConnectionStringBuilder
                {
                    Host = ls_server[0], Database = Database, Username = User, Password = Password, ApplicationName = Application
                };
                if (ls_server.Length > 1) lo_builder.Port = int.Parse(ls_server[1]);
                NpgsqlConnection lo_connection = new NpgsqlConnection(lo_builder.ConnectionString);
                lo_connection.Open();
                mo_connection = lo_connection;
                return 1;
            }, 0);
        }

        public int Disconnect()
        {
            return Guarded(() =>
            {
                NpgsqlConnection lo_connection = mo_connection;
                mo_connection = null;
                if (lo_connection != null) lo_connection.Dispose();
                return 1;
            }, 0);
        }

        public int IsConnected
        {
            get { return mo_connection != null && mo_connection.State == System.Data.ConnectionState.Open ? 1 : 0; }
        }

        public int LastErrorCode { get { return ml_lastErrorCode; } }
        public string LastErrorMessage { get { return ms_lastErrorMessage; } }
        public object SQLErrorCodes { get { return mo_errorCodes; } }
        public object SQLErrorMessages { get { return mo_errorMessages; } }

        private NpgsqlCommand Command(string as_request)
        {
            if (mo_connection == null) throw new InvalidOperationException("Not connected.");
            if (as_request.Trim() == "") throw new ArgumentException("Empty statement.");
            return new NpgsqlCommand(ToPostgres(as_request), mo_connection);
        }

        public int OpenSQL(string Request, int FetchCount, int FetchOverwrite)
        {
            return Guarded(() =>
            {
                Cursor lo_cursor = new Cursor();
                using (NpgsqlCommand lo_command = Command(Request))
                using (NpgsqlDataReader lo_reader = lo_command.ExecuteReader())
                {
                    for (int i = 0; i < lo_reader.FieldCount; i++) lo_cursor.Names.Add(lo_reader.GetName(i));
                    while (lo_reader.Read())
                    {
                        object[] lo_row = new object[lo_reader.FieldCount];
                        lo_reader.GetValues(lo_row);
                        lo_cursor.Rows.Add(lo_row);
                    }
                }
                mo_cursors.Add(++ml_lastHandle, lo_cursor);
                return ml_lastHandle;
            }, 0);
        }

        public int Close(int HCursor)
        {
            return mo_cursors.Remove(HCursor) ? 1 : 0;
        }

        public int get_RowCount(int HCursor)
        {
            return Guarded(() => mo_cursors[HCursor].Rows.Count, 0);
        }

        private int FieldIndex(Cursor ao_cursor, object ao_field)
        {
            string ls_name = ao_field as string;
            if (ls_name == null) return Convert.ToInt32(ao_field);
            return ao_cursor.Names.FindIndex(n => string.Equals(n, ls_name, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// The current row is always the first: no member that moves it is called.
        /// </summary>
        public object GetFields(int HCursor, ref object Field)
        {
            object lo_field = Field;
            return Guarded(() =>
            {
                Cursor lo_cursor = mo_cursors[HCursor];
                object lo_value = lo_cursor.Rows[0][FieldIndex(lo_cursor, lo_field)];
                return lo_value is DBNull ? null : lo_value;
            }, null);
        }

        public int Find(int HCursor, ref object Fields, ref object Values, int StartRowIndex, int Flags)
        {
            object lo_field = Fields;
            string ls_value = Convert.ToString(Values);
            return Guarded(() =>
            {
                Cursor lo_cursor = mo_cursors[HCursor];
                int ll_field = FieldIndex(lo_cursor, lo_field);
                for (int i = StartRowIndex; i < lo_cursor.Rows.Count; i++)
                {
                    if (Convert.ToString(lo_cursor.Rows[i][ll_field]) == ls_value) return i;
                }
                return -1;
            }, -1);
        }

        public int ExecuteSQL(string Request)
        {
            return Guarded(() =>
            {
                using (NpgsqlCommand lo_command = Command(Request)) lo_command.ExecuteNonQuery();
                return 1;
            }, 0);
        }

        /// <summary>
        /// Binds the file, or with a CompressionLevel above 0 a zip archive holding it, to the
        /// request's "?".
        /// </summary>
        public int FileToBlobSQL(string Request, string FileName, int CompressionLevel, int ZipMaxSize)
        {
            return Guarded(() =>
            {
                byte[] lo_data = File.ReadAllBytes(FileName);
                if (CompressionLevel > 0)
                {
                    using (MemoryStream lo_zip = new MemoryStream())
                    {
                        using (ZipArchive lo_archive = new ZipArchive(lo_zip, ZipArchiveMode.Create))
                        using (Stream lo_entry = lo_archive.CreateEntry(Path.GetFileName(FileName), System.IO.Compression.CompressionLevel.Optimal).Open())
                        {
                            lo_entry.Write(lo_data, 0, lo_data.Length);
                        }
                        lo_data = lo_zip.ToArray();
                    }
                }
                using (NpgsqlCommand lo_command = Command(Request))
                {
                    lo_command.Parameters.AddWithValue("blob", lo_data);
                    lo_command.ExecuteNonQuery();
                }
                return 1;
            }, 0);
        }

        /// <summary>
        /// Adapts the SQL Server forms that the services send to PostgreSQL: EXEC, [names], TOP n,
        /// "if not exists (q) BEGIN s END", the filegroup options and the blob's "?". String
        /// literals are set aside first, so nothing inside them changes.
        /// </summary>
        public static string ToPostgres(string as_sql)
        {
            List<string> lo_literals = new List<string>();
            string ls_sql = Regex.Replace(as_sql, "'(?:[^']|'')*'", m => { lo_literals.Add(m.Value); return "\u0001" + (lo_literals.Count - 1) + "\u0002"; });

            ls_sql = Regex.Replace(ls_sql, @"^\s*EXEC\s+([\w.]+)\s*(.*)$", "SELECT * FROM $1($2)", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            ls_sql = Regex.Replace(ls_sql, @"\b(TEXTIMAGE_)?ON\s+\[PRIMARY\]|\bCLUSTERED\b", "", RegexOptions.IgnoreCase);
            ls_sql = Regex.Replace(ls_sql, @"\[(\w+)\]", "$1");
            ls_sql = ls_sql.Replace("?", "@blob");
            ls_sql = Regex.Replace(ls_sql, @"^\s*if\s+not\s+exists\s*(\(.*\))\s*BEGIN\s+(.*)\s+END\s*$", "DO $$$$ BEGIN IF NOT EXISTS $1 THEN $2; END IF; END $$$$", RegexOptions.IgnoreCase | RegexOptions.Singleline);

            Match lo_top;
            while ((lo_top = Regex.Match(ls_sql, @"\bTOP\s+(\d+)\s+", RegexOptions.IgnoreCase)).Success)
            {
                // The (sub)query ends where its enclosing parenthesis closes, or with the text.
                int ll_end = lo_top.Index, ll_depth = 0;
                for (; ll_end < ls_sql.Length && ll_depth >= 0; ll_end++)
                {
                    if (ls_sql[ll_end] == '(') ll_depth++;
                    if (ls_sql[ll_end] == ')') ll_depth--;
                }
                if (ll_depth < 0) ll_end--;
                ls_sql = ls_sql.Substring(0, lo_top.Index) + ls_sql.Substring(lo_top.Index + lo_top.Length, ll_end - lo_top.Index - lo_top.Length)
                    + " LIMIT " + lo_top.Groups[1].Value + ls_sql.Substring(ll_end);
            }

            return Regex.Replace(ls_sql, "\u0001(\\d+)\u0002", m => lo_literals[int.Parse(m.Groups[1].Value)]);
        }

        int IArmDB.OpenDBF(string cFileName) { throw new NotSupportedException(); }
        int IArmDB.Fetch(int HCursor) { throw new NotSupportedException(); }
        int IArmDB.First(int HCursor) { throw new NotSupportedException(); }
        int IArmDB.Next(int HCursor) { throw new NotSupportedException(); }
        int IArmDB.Previous(int HCursor) { throw new NotSupportedException(); }
        int IArmDB.Last(int HCursor) { throw new NotSupportedException(); }
        int IArmDB.Bof(int HCursor) { throw new NotSupportedException(); }
        int IArmDB.Eof(int HCursor) { throw new NotSupportedException(); }
        int IArmDB.get_FieldCount(int HCursor) { throw new NotSupportedException(); }
        object IArmDB.GetRow(int HCursor) { throw new NotSupportedException(); }
        object IArmDB.GetRowAt(int HCursor, int RowIndex) { throw new NotSupportedException(); }
        object IArmDB.GetFieldsAt(int HCursor, int RowIndex, ref object Field) { throw new NotSupportedException(); }
        int IArmDB.SetRow(int HCursor, ref object Values) { throw new NotSupportedException(); }
        int IArmDB.SetRowAt(int HCursor, int RowIndex, ref object Values) { throw new NotSupportedException(); }
        int IArmDB.SetFields(int HCursor, ref object Fields, ref object Values) { throw new NotSupportedException(); }
        int IArmDB.SetFieldsAt(int HCursor, int RowIndex, ref object Fields, ref object Values) { throw new NotSupportedException(); }
        int IArmDB.Append(int HCursor, ref object Values) { throw new NotSupportedException(); }
        int IArmDB.Delete(int HCursor) { throw new NotSupportedException(); }
        int IArmDB.DeleteAt(int HCursor, int RowIndex) { throw new NotSupportedException(); }
        object IArmDB.get_Fields(int HCursor) { throw new NotSupportedException(); }
        void IArmDB.set_Fields(int HCursor, object pVal) { throw new NotSupportedException(); }
        object IArmDB.get_SortFields(int HCursor) { throw new NotSupportedException(); }
        void IArmDB.set_SortFields(int HCursor, object pVal) { throw new NotSupportedException(); }
        int IArmDB.GetFieldIndex(int HCursor, ref object Field) { throw new NotSupportedException(); }
        string IArmDB.GetFieldName(int HCursor, int Index) { throw new NotSupportedException(); }
        int IArmDB.GetFieldType(int HCursor, ref object Field) { throw new NotSupportedException(); }
        int IArmDB.GetFieldSize(int HCursor, ref object Field) { throw new NotSupportedException(); }
        int IArmDB.Sort(int HCursor, ref object Fields, ref object Orders, int AutoClose) { throw new NotSupportedException(); }
        int IArmDB.Join(int HCursorLeft, int HCursorRight, ref object JoinFieldLeft, ref object JoinFieldRight, int AutoClose) { throw new NotSupportedException(); }
        int IArmDB.JoinAnd(int HCursorLeft, int HCursorRight, int AutoClose) { throw new NotSupportedException(); }
        int IArmDB.JoinOr(int HCursorLeft, int HCursorRight, int AutoClose) { throw new NotSupportedException(); }
        int IArmDB.Filter(int HCursor, ref object Field, string Condition, ref object Value, int Flags, int AutoClose) { throw new NotSupportedException(); }
        int IArmDB.Distinct(int HCursor, ref object Fields, int AutoClose) { throw new NotSupportedException(); }
        int IArmDB.Copy(int HCursor) { throw new NotSupportedException(); }
        int IArmDB.PackDBF(string FileName) { throw new NotSupportedException(); }
        object IArmDB.Max(int HCursor, ref object Field) { throw new NotSupportedException(); }
        int IArmDB.BlobToFileSQL(string Request, string FileOrDirectoryName, int Uncompress, int IsDirectory) { throw new NotSupportedException(); }
        int IArmDB.CompareCursors(int HCursorOld, int HCursorNew, ref object KeyFields, ref object ActionField, int HCursorResult, ref object ExceptFields, int AutoClose, int WriteDBF, int AutoSort) { throw new NotSupportedException(); }
        int IArmDB.AddToDBF(string FileName, ref object Values) { throw new NotSupportedException(); }
        int IArmDB.BeginTrans(string TranString) { throw new NotSupportedException(); }
        int IArmDB.EndTrans(string TranString) { throw new NotSupportedException(); }
        int IArmDB.TextTrans(string TranString, string TranType) { throw new NotSupportedException(); }
        int IArmDB.get_Cursors(int Index) { throw new NotSupportedException(); }
        int IArmDB.ExecuteAsynchSQL(string Request) { throw new NotSupportedException(); }
        int IArmDB.StillExecutingSQL(int HCursor) { throw new NotSupportedException(); }
        object IArmDB.get_SQLAsynchErrorCodes(int HCursor) { throw new NotSupportedException(); }
        object IArmDB.get_SQLAsynchErrorMessages(int HCursor) { throw new NotSupportedException(); }
        int IArmDB.get_SQLAsynchRowsAffected(int HCursor) { throw new NotSupportedException(); }
        int IArmDB.ResetCache() { throw new NotSupportedException(); }
        int IArmDB.IsCursorOpenOn(string FileName) { throw new NotSupportedException(); }
        int IArmDB.CloseAllCursors() { throw new NotSupportedException(); }
        int IArmDB.CloseCursorsOn(string FileName) { throw new NotSupportedException(); }
        int IArmDB.FindBinary(int HCursor, ref object Fields, ref object Values) { throw new NotSupportedException(); }
        string IArmDB.get_SQLRequest(int HCursor) { throw new NotSupportedException(); }
        object IArmDB.OpenSQLMulti(string Request) { throw new NotSupportedException(); }
        int IArmDB.CompressFile(string FileName, string ArchiveName, int CompressionLevel, int CreateDirectory) { throw new NotSupportedException(); }
        int IArmDB.DecompressFile(string ArchiveName, string FileOrDirectoryName, int CreateDirectory, int IsDirectory) { throw new NotSupportedException(); }
        int IArmDB.BlobToFileAsynchSQL(string Request, string FileOrDirectoryName, int Uncompress, int IsDirectory) { throw new NotSupportedException(); }
        int IArmDB.FileToBlobAsynchSQL(string Request, string FileName, int CompressionLevel, int ZipMaxSize) { throw new NotSupportedException(); }
        int IArmDB.GetProgressAsynchSQL(int HCursor, ref int Position, ref int Maximum) { throw new NotSupportedException(); }
        string IArmDB.SQLNextID(string ID_Key) { throw new NotSupportedException(); }
        string IArmDB.GetIdConfigData(string ID_Key) { throw new NotSupportedException(); }
        int IArmDB.SendLogFile(string Request) { throw new NotSupportedException(); }
        int IArmDB.AddToLog(int FormatCode, string Data) { throw new NotSupportedException(); }
        int IArmDB.SetSharedKey(int HCursor, string SharedKey) { throw new NotSupportedException(); }
        string IArmDB.GetSharedKey(int HCursor) { throw new NotSupportedException(); }
        int IArmDB.GetSharedCursor(string SharedKey) { throw new NotSupportedException(); }
        int IArmDB.CompareCursorsMem(int HCursorOld, int HCursorNew, ref object KeyFields, ref object ActionField, ref object ExceptFields, int AutoClose, int AutoSort) { throw new NotSupportedException(); }
        int IArmDB.CreateDBF(string FileName, ref object FieldNames, ref object FieldTypes, ref object FieldLens) { throw new NotSupportedException(); }
        int IArmDB.OpenSQLToFile(string Request, string FileName) { throw new NotSupportedException(); }
        int IArmDB.CompareCursorsFromFile(string FileNameOld, string FileNameNew, string FileNameResult, ref object KeyFields, ref object ActionField, ref object ExceptFields, int AutoSort) { throw new NotSupportedException(); }
    }
}
