/*
 * Holds one record as plain strings and turns five of them into a quoted, comma-separated line.
 * ToString writes PC name, account, date, network access and status in that order, each passed
 * through ConvertToSaveCell, with a comma after every cell. Group name, weekday, start time and
 * end time are stored but never written by ToString.
 */
using System;

namespace PelleNix
{
    class ResultData
    {
        public override String ToString()
        {
            String str = "";

            // Only the five written fields are checked, so a record with just group name or times
            // set still yields an empty string.
            if (String.IsNullOrEmpty(_date_Str) 
                && String.IsNullOrEmpty(_pcName_Str)
                && String.IsNullOrEmpty(_accountName_Str)
                && String.IsNullOrEmpty(_networkAccess_Str)
                && String.IsNullOrEmpty(_status_Str))
            {
                return str;
            }

            // The line ends with a trailing comma after the fifth cell.
            return String.Format("{0},{1},{2},{3},{4},",
                                ConvertToSaveCell(_pcName_Str),
                                ConvertToSaveCell(_accountName_Str),
                                ConvertToSaveCell(_date_Str),
                                ConvertToSaveCell(_networkAccess_Str),
                                ConvertToSaveCell(_status_Str));
        }
        /// <summary>
        /// Embedded quotes are doubled before wrapping, so commas and quotes stay inside one cell;
        /// for example, ab"c becomes "ab""c". Null gives an empty cell with no quotes, while an
        /// empty string gives "".
        /// </summary>
        private String ConvertToSaveCell(String cell)
        {
            if (cell == null)
            {
                return "";
            }
            cell = cell.Replace("\"", "\"\"");//ダブルクォートのエスケープ
            return '"' + cell + '"';
        }

        public String AccountName_Str
        {
            get { return _accountName_Str; }
            set { _accountName_Str = value; }
        }
        public String Date_Str
        {
            get { return _date_Str; }
            set { _date_Str = value; }
        }
        public String GroupName_Str
        {
            get { return _groupName_Str; }
            set { _groupName_Str = value; }
        }
        public String PcName_Str
        {
            get { return _pcName_Str; }
            set { _pcName_Str = value; }
        }
        public String NetworkAccess_Str
        {
            get { return _networkAccess_Str; }
            set { _networkAccess_Str = value; }
        }
        public String Status_Str
        {
            get { return _status_Str; }
            set { _status_Str = value; }
        }
        public String WeekDay_Str
        {
            get { return _weekDay_Str; }
            set { _weekDay_Str = value; }
        }
        public String StartTime_Str
        {
            get { return _startTime_Str; }
            set { _startTime_Str = value; }
        }
        public String EndTime_Str
        {
            get { return _endTime_Str; }
            set { _endTime_Str = value; }
        }

        private String _accountName_Str;
        private String _date_Str;
        private String _groupName_Str;
        private String _pcName_Str;
        private String _networkAccess_Str;
        private String _startTime_Str;
        private String _endTime_Str;
        private String _status_Str;
        private String _weekDay_Str;
    }
}
