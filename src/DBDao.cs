/*
 * Reads host, group, account and process lists and query results from a MySQL database over ODBC,
 * turning rows into strings, ComboboxItem entries and ProcResultData records. Every query goes
 * through executeSQL, which opens a fresh connection via connectDB, stores it in the shared cn
 * field and returns a reader that closes its connection when the reader is closed. On a connection
 * or query failure a message box is shown and null is returned, and each public method passes that
 * null back to its caller. Group lists are built recursively. basicDataToLastData turns
 * logon/logoff records into display rows with times shifted forward by five hours, the reverse of
 * Sub5Hours.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using System.Data;
using System.Data.Odbc;

namespace PelleNix
{
    class DBDao
    {

        /// <summary>
        /// Every connectDB call overwrites this shared field, so after nested queries it holds only
        /// the most recently opened connection; earlier ones stay reachable through their readers.
        /// </summary>
        OdbcConnection cn;


        //1ログオン・ログオフ時刻からログテーブルに使用するデータを算出
        private ResultData basicDataToLastData(
            BasicResultData firstLogon ,BasicResultData lastLogoff)
        {

            // Returns null only when both records are missing; otherwise a row is built from
            // whichever records exist.
            if((firstLogon == null) && (lastLogoff == null)) {
                return null;
            }

            ResultData resultDataArg = new ResultData();

            //ログオン・ログオフ情報がどちらもあれば表示
            if (firstLogon != null)
            {
                // With a logon record, account, group, host, date and weekday all come from the
                // logon; the logoff only contributes the end time.
                resultDataArg.AccountName_Str = firstLogon.Account;
                // The date is built from the unshifted TsLog without zero padding, so month 3, day
                // 7 gives year/3/7.
                resultDataArg.Date_Str = 
                    firstLogon.TsLog.Year.ToString() + "/" +
                    firstLogon.TsLog.Month.ToString() + "/" +
                    firstLogon.TsLog.Day.ToString();
                resultDataArg.GroupName_Str = firstLogon.Group_Name;
                resultDataArg.PcName_Str = firstLogon.Host_Name;
                resultDataArg.WeekDay_Str = getTheJPWeekDay(firstLogon.TsLog);
                // Displayed times add five hours to TsLog, so a stored 04:30 shows as 9:30 in the
                // current culture's short time format.
                resultDataArg.StartTime_Str =
                    firstLogon.TsLog.AddHours(5).ToShortTimeString();

                if (lastLogoff != null)
                {
                    resultDataArg.EndTime_Str =
                        lastLogoff.TsLog.AddHours(5).ToShortTimeString();

                    // A logoff earlier than the logon (for example logon 10:00, logoff 08:00)
                    // leaves the end time empty instead of showing a reversed span.
                    if (firstLogon.TsLog > lastLogoff.TsLog)
                    {
                        resultDataArg.EndTime_Str = "";
                    }
                }

                return resultDataArg;
            }

            //ログオフ情報のみなら
            resultDataArg.AccountName_Str = lastLogoff.Account;
            // With only a logoff record, the row takes its identifying fields from that record and
            // StartTime_Str is left unset.
            resultDataArg.Date_Str =
                lastLogoff.TsLog.Year.ToString() + "/" +
                lastLogoff.TsLog.Month.ToString() + "/" +
                lastLogoff.TsLog.Day.ToString();
            resultDataArg.GroupName_Str = lastLogoff.Group_Name;
            resultDataArg.PcName_Str = lastLogoff.Host_Name;
            resultDataArg.WeekDay_Str = getTheJPWeekDay(lastLogoff.TsLog);
            resultDataArg.EndTime_Str =
                lastLogoff.TsLog.AddHours(5).ToShortTimeString();

            return resultDataArg;
        }

        //2DB接続
        private bool connectDB()
        {
            // A new connection is created on each call and stored in cn; the previous one is left
            // for its reader to close.
            cn = new OdbcConnection("DRIVER={MySQL ODBC 5.1 Driver};" +
                                      "SERVER=localhost" + ";" +
                                      "DATABASE=" + "jallatix;" +
                                      "UID=" + "root;" +
                                      "PASSWORD=<password>;" );

            try
            {
                cn.Open();
            }
            catch (Exception)
            {
                // Any failure to open is shown in a message box and reported to the caller as
                // false, so no exception escapes.
                MessageBox.Show(null, Properties.Resources.DBDao_Conn_Fail,
                    Properties.Resources.Program_Name,
                    MessageBoxButtons.OK);
                return false;
            }
            return true;
        }

        //3SQLを実行
        private OdbcDataReader executeSQL(string sqlstr)
        {

            // Each query opens its own connection, so a query started while another reader is
            // still being read (as getChildGroup does) gets a separate connection.
            if(!connectDB()) {
                return null;
            }

            OdbcCommand cmd = new OdbcCommand(sqlstr, cn);
            OdbcDataReader reader = null;
            try
            {
                // The reader keeps its own connection open until the caller closes the reader,
                // which closes that connection too, even after another query has replaced cn.
                reader = cmd.ExecuteReader(CommandBehavior.CloseConnection);
                return reader;
            }
            catch (Exception)
            {
                // When the command fails, no reader exists to close the just-opened connection, so
                // it is closed here.
                cn.Close();
                MessageBox.Show(null,
                    Properties.Resources.DBDao_SQLexe_Fail,
                    Properties.Resources.Program_Name,
                    MessageBoxButtons.OK);
                return null;
            }

        }

        //4コンピューター取得
        public ArrayList GetComputers()
        {
            string sqlstr = "select host_name from hosts order by host_name";

            OdbcDataReader reader = executeSQL(sqlstr);
            if (reader == null)
            {
                return null;
            }

            ArrayList array = new ArrayList();

            while (reader.Read())
            {
                // NULL host names are skipped, so the list can be shorter than the row count.
                if (!reader.IsDBNull(0))
                {
                    array.Add(reader.GetValue(0).ToString());
                }
            }
            reader.Close();
            return array;
        }

        //5グループ取得
        public ArrayList GetGroups()
        {
            // Only the group with id 1 is read as the root; if it is absent, an empty list is
            // returned.
            string sqlstr = "select id, group_name from groups where id = 1";

            OdbcDataReader reader = executeSQL(sqlstr);
            if (reader == null)
            {
                return null;
            }

            ArrayList array = new ArrayList();

            if (reader.Read())
            {
                int id = reader.GetInt32(0);
                string name = reader.GetValue(1).ToString();

                ComboboxItem item = new ComboboxItem(id, name);

                array.Add(item);

                // Descendants are appended right after the root in depth-first order, each
                // indented by its depth.
                getChildGroup(id, 1, array);
            }
            reader.Close();

            return array;
        }

        //6配下グループ取得
        private void getChildGroup(int parent ,int level, ArrayList list)
        {
            // parent is an int, so the concatenated query holds only a number.
            string sqlstr = "select id, group_name from groups where parent_id = " + parent;

            OdbcDataReader reader = executeSQL(sqlstr);
            // A failed child query is skipped after executeSQL's message box, leaving that branch
            // out while the rest of the tree continues.
            if (reader != null)
            {
                string childname = "";

                // The prefix is one full-width space per level: children of the root get one,
                // their children two.
                for (int i = 0; i < level; i++)
                {
                    childname = childname + "　";
                }

                while (reader.Read())
                {
                    int id      = reader.GetInt32(0);
                    string name = childname + reader.GetValue(1).ToString();

                    ComboboxItem item = new ComboboxItem(id, name);

                    list.Add(item);

                    // Recursion happens while this reader is still open, so each level holds its
                    // own connection until its loop ends.
                    getChildGroup(id, level + 1, list);
                }
                reader.Close();

            }
        }


        //7アカウント取得
        public ArrayList GetAccounts()
        {
            // group by account makes each account appear once.
            string sqlstr = "select account from optusers group by account";

            OdbcDataReader reader = executeSQL(sqlstr);
            if (reader == null)
            {
                return null;
            }

            ArrayList array = new ArrayList();

            while (reader.Read())
            {
                if (!reader.IsDBNull(0))
                {
                    array.Add(reader.GetValue(0).ToString());
                }

            }
            reader.Close();
            return array;
        }

        //8プロセス取得
        public ArrayList GetProcs()
        {
            string sqlstr
                                = "select "
                                + "process_name, "
                                + "disp_name "
                                + "from grpprocs "
                                + "order by disp_name";

            OdbcDataReader reader = executeSQL(sqlstr);
            if (reader == null)
            {
                return null;
            }

            ArrayList array = new ArrayList();

            while (reader.Read())
            {
                // process_name becomes the item id and disp_name the shown text; a NULL in either
                // becomes an empty string through DBNull.ToString.
                string id   = reader.GetValue(0).ToString();
                string name = reader.GetValue(1).ToString();

                ComboboxItem item = new ComboboxItem(id,name);

                array.Add(item);
            }
            reader.Close();

            return array;
        }

        //9基本データ取得
        public ArrayList getBasicDataList(string sqlstr)
        {
            // Runs caller-supplied SQL whose first three columns must be process, host and count,
            // in that order.
            OdbcDataReader reader = executeSQL(sqlstr);
            if (reader == null)
            {
                return null;
            }
            ArrayList array = new ArrayList();

            while (reader.Read())
            {
                ProcResultData record = new ProcResultData();
                if (reader.IsDBNull(0))
                {
                    record.Proc = "";
                }
                else
                {
                    record.Proc = reader.GetValue(0).ToString();
                }
                if (reader.IsDBNull(1))
                {
                    record.Host = "";
                }
                else
                {
                    record.Host = reader.GetValue(1).ToString();
                }
                if (reader.IsDBNull(2))
                {
                    record.Num = 0;
                }
                else
                {
                    // The count is parsed from its string form, so a non-integer value throws
                    // FormatException out of this method.
                    record.Num = int.Parse(reader.GetValue(2).ToString());
                }
                array.Add(record);
            }

            reader.Close();
            // Closes whichever connection cn holds at this point.
            cn.Close();

            return array;
        }

        //10検索結果データ取得
        public ArrayList GetLastDataList(string sqlstr)
        {
            // Returns null if the query failed; otherwise the first element is a ResultData header
            // row built from resource strings, followed by ProcResultData records, so consumers
            // must handle both types.
            ArrayList array = getBasicDataList(sqlstr);
            if (array == null)
            {
                return null;
            }

            ArrayList list = new ArrayList();

            ResultData rec = new ResultData();
            rec.PcName_Str = Properties.Resources.DBDao_CSVTitle_PcName;
            rec.AccountName_Str = Properties.Resources.DBDao_CSVTitle_Account;
            rec.Date_Str = Properties.Resources.DBDao_CSVTitle_Date;
            rec.Status_Str = Properties.Resources.DBDao_Status;
            rec.NetworkAccess_Str = Properties.Resources.DBDao_NetworkAccess;
            list.Add(rec);

            list.AddRange(array);

            return list;
        }

        //ステータス文字列取得
        private string getLogStatus(LogStatus status)
        {
            // Values outside the five enum members map to an empty string.
            switch (status)
            {
                case LogStatus.AbnormalEnd:
                    return Properties.Resources.LogStatus_AbnormalEnd;
                case LogStatus.Logon:
                    return Properties.Resources.LogStatus_Logon;
                case LogStatus.Logoff:
                    return Properties.Resources.LogStatus_Logoff;
                case LogStatus.Start:
                    return Properties.Resources.LogStatus_Start;
                case LogStatus.Shutdown:
                    return Properties.Resources.LogStatus_Shutdown;
                default:
                    return "";
            }
        }

        //日本語の曜日文字列取得
        private string getTheJPWeekDay(DateTime dateTimeArg)
        {
            // Matching uses the enum's English name rather than a localized day name, so the
            // result does not depend on the current culture.
            string dayOfweek = dateTimeArg.DayOfWeek.ToString();

            if (dayOfweek.ToLower().Equals("sunday"))
            {
                return Properties.Resources.DBDao_Week_Sun;
            }
            else if (dayOfweek.ToLower().Equals("monday"))
            {
                return Properties.Resources.DBDao_Week_Mon;
            }
            else if (dayOfweek.ToLower().Equals("tuesday"))
            {
                return Properties.Resources.DBDao_Week_Tue;
            }
            else if (dayOfweek.ToLower().Equals("wednesday"))
            {
                return Properties.Resources.DBDao_Week_Wed;
            }
            else if (dayOfweek.ToLower().Equals("thursday"))
            {
                return Properties.Resources.DBDao_Week_Thu;
            }
            else if (dayOfweek.ToLower().Equals("friday"))
            {
                return Properties.Resources.DBDao_Week_Fri;
            }
            else if (dayOfweek.ToLower().Equals("saturday"))
            {
                return Properties.Resources.DBDao_Week_Sat;
            }

            return Properties.Resources.DBDao_Week_Invalid;
        }

        //基本データの時刻を－５時間にしてリストに戻す
        private void Sub5Hours(ArrayList list)
        {
            // Subtracts five hours from each record in place, the inverse of the +5 that
            // basicDataToLastData applies to display times; any element that is not a
            // BasicResultData makes the cast throw InvalidCastException.
            BasicResultData record = null;
            for(int i = 0; i < list.Count; i++)
            {
                record = (BasicResultData)list[i];
                record.TsLog = record.TsLog.AddHours(-5);
            }
            
        }
    }
}
