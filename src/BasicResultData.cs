/*
 * Holds one log record as plain get/set properties with no validation: account, group, host, where
 * the access came from, its LogStatus and its timestamp. In DBDao, Sub5Hours shifts TsLog by five
 * hours in place, and basicDataToLastData reads it to fill a ResultData row.
 */
using System;

namespace PelleNix
{
    class BasicResultData
    {
        private string _account;     //Account column
        private string _group_Name;
        private string _host_Name;
        private LogStatus _log_Status;
        private DateTime _tsLog;
        private string _accessFrom;

        public string Account
        {
            set { this._account = value; }
            get { return this._account; }
        }
        public string Group_Name
        {
            set { this._group_Name = value; }
            get { return this._group_Name; }
        }
        public string Host_Name
        {
            set { this._host_Name = value; }
            get { return this._host_Name; }
        }
        public string Access_From
        {
            set { this._accessFrom = value; }
            get { return this._accessFrom; }
        }
        public LogStatus Log_Status
        {
            set { this._log_Status = value; }
            get { return this._log_Status; }
        }
        public DateTime TsLog
        {
            set { this._tsLog = value; }
            get { return this._tsLog; }
        }
    }
}
