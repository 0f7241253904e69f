/*
 * Keeps a process's heartbeat in the database through stored procedures, reached through the
 * static SQL helpers on FentaLia. HeartBeatConfig must run first, because it is the only method
 * that turns the enabled flag on. HeartbeatTest, HeartBeatHit and HeartBeatEnable all do nothing
 * while that flag is off. Once enabled, HeartbeatTest checks the stored check-in state and
 * HeartBeatEnable registers this machine, assembly path and version with a running marker.
 * HeartBeatHit sends an update at most once per timer period.
 */
using System;

namespace FentaLia
{
    class CArmHeartBeat
    {
        /// <summary>
        /// Seconds between update writes, read from HB_CFG_timer; zero until configuration
        /// succeeds.
        /// </summary>
        private int m_heartbeatTimer;
        private bool m_heartbeatEnabled;
        private string m_machineName;

        /// <summary>
        /// Time of the last update sent; it starts at DateTime's default, so the first hit after
        /// enabling writes at once.
        /// </summary>
        private DateTime md_last_time;

        public CArmHeartBeat() {
            m_heartbeatEnabled = false;

        }

        public bool Enabled {
            get { return m_heartbeatEnabled;}
        }

        public long HeartbeatTimer
        {
            get { return m_heartbeatTimer; }
        }

        /// <summary>
        /// Passes when the stored check-in date equals the fixed sentinel built below, or when diff
        /// exceeds HB_CFG_check. For example, diff 600 with check 300 passes, while diff 200 with
        /// check 300 and any other check-in date fails.
        /// </summary>
        public bool HeartbeatTest(string as_processName)
        {
            if (!m_heartbeatEnabled)
            {
                return false;
            }

            bool lb_ok = false;
            Int32 ll_lastHit;
            Int32 ll_check;
            object varField;

            Int32 ll_handle = FentaLia.OpenSQLSafe("EXEC A_Heartbeat_test '$PROCESSNAME$'".Replace("$PROCESSNAME$", as_processName));
            varField = "diff";
            ll_lastHit = (Int32) FentaLia.mo_armDB.GetFields(ll_handle, ref varField);
            varField = "HB_checkin_date";
            lb_ok = (DateTime) FentaLia.mo_armDB.GetFields(ll_handle, ref varField) == new DateTime(1899,12,30,0, 0, 0, 0);
            varField = "HB_CFG_check";
            ll_check = (Int32)FentaLia.mo_armDB.GetFields(ll_handle, ref varField);
            FentaLia.mo_armDB.Close(ll_handle);
            if (!lb_ok && ll_lastHit > ll_check)
            {
                lb_ok = true; // Ok. it's dormant but we still want to run
            }
            return lb_ok;
        }
        /// <summary>
        /// Enables the heartbeat only when the config procedure returns exactly one row; zero or
        /// several rows disable it and reset the timer to zero. It also records the machine name
        /// that HeartBeatEnable sends later.
        /// </summary>
        public bool HeartBeatConfig(string as_processName)
        {

            m_machineName = System.Environment.MachineName;

            Int32 ll_handle = FentaLia.OpenSQLSafe("EXEC A_Heartbeat_CFG '$PROCESSNAME$'".Replace("$PROCESSNAME$", as_processName));

            if (FentaLia.mo_armDB.get_RowCount(ll_handle) == 1) {
                object varField;
                varField = "HB_CFG_timer";
                m_heartbeatTimer = (Int32) FentaLia.mo_armDB.GetFields(ll_handle, ref varField);
                m_heartbeatEnabled = true;
                FentaLia.mo_armDB.Close(ll_handle);
                return true;
            }
            else
            {
                m_heartbeatTimer = 0;
                m_heartbeatEnabled = false;
                FentaLia.mo_armDB.Close(ll_handle);
                return false;
            }
        }

        public bool HeartBeatHit(string as_processName)
        {
            if (!m_heartbeatEnabled) { return false; }


            // With a 60-second timer and a last write at time t, calls before t+60 return false
            // without touching the database.
            if (md_last_time.AddSeconds(m_heartbeatTimer) < DateTime.Now)
            {
                // The time is stored before the update runs, so a failing update still waits a
                // full period before the next try.
                md_last_time = DateTime.Now;
                FentaLia.ExecuteSQLSafe("EXEC A_Heartbeat_update '$PROCESSNAME$'".Replace("$PROCESSNAME$", as_processName));
                return true;
            }
            return false;

        }

        /// <summary>
        /// True sends X as the running marker and false sends an empty string; the version is sent
        /// as major.minor only. Errors are logged, not thrown, so OnStop continues past this call.
        /// </summary>
        public void HeartBeatEnable(string as_processName, bool ab_Enable) {
            if (!m_heartbeatEnabled) { return; }
            try
            {
                System.Reflection.Assembly l_currentAssembly = System.Reflection.Assembly.GetExecutingAssembly();
                System.Reflection.AssemblyName l_myName;
                l_myName = l_currentAssembly.GetName();

                FentaLia.ExecuteSQLSafe("EXEC A_Heartbeat_set '$PROCESSNAME$', '$MACHINE$', '$APPPATH$', '$VER$', '$RUNNING$'"
                    .Replace("$PROCESSNAME$", as_processName)
                    .Replace("$MACHINE$", m_machineName)
                    .Replace("$APPPATH$", l_currentAssembly.Location)
                    .Replace("$VER$", l_myName.Version.ToString(2))
                    .Replace("$RUNNING$", ab_Enable ? "X" : ""));
            }
            catch (Exception moExc)
            {
                FentaLia.LogMessage(moExc, "E");                
            }


        }

    }
}
