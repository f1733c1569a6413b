/*
 * Carries search criteria as plain get/set properties with no validation: output directory and
 * file name, a date range and a time-of-day range, host, account, group id and process name.
 * Nothing checks that From is before To, and the date and time parts are stored separately, so a
 * caller must combine them itself. Unset fields keep their defaults: null strings,
 * DateTime.MinValue, TimeSpan.Zero and GroupId 0.
 */
using System;

namespace PelleNix
{
    class SearchSetting
    {
        private string outdir;
        private string filename;
        /// <summary>
        /// Only the date part is meant to matter here; the time of day comes from timeFrom.
        /// </summary>
        private DateTime dateFrom ;
        private DateTime dateTo ;
        /// <summary>
        /// A TimeSpan used as a time of day, so 08:30 is stored as 8 hours 30 minutes.
        /// </summary>
        private TimeSpan timeFrom ;
        private TimeSpan timeTo ;
        private string hostname;
        private string accountname;
        /// <summary>
        /// Defaults to 0 when never set, which differs from the root group id 1 that
        /// DBDao.GetGroups reads.
        /// </summary>
        private int groupid;
        private string procname;

        public string Outdir
        {
            get
            {
                return this.outdir ;
            }
            set
            {
                this.outdir = value;
            }
        }
        public string FileName
        {
            get
            {
                return this.filename;
            }
            set
            {
                this.filename = value;
            }
        }
        public DateTime DateFrom
        {
            get
            {
                return this.dateFrom;
            }
            set
            {
                this.dateFrom = value;
            }
        }
        public DateTime DateTo
        {
            get
            {
                return this.dateTo;
            }
            set
            {
                this.dateTo = value;
            }
        }
        public TimeSpan TimeFrom
        {
            get
            {
                return this.timeFrom;
            }
            set
            {
                this.timeFrom = value;
            }
        }
        public TimeSpan TimeTo
        {
            get
            {
                return this.timeTo;
            }
            set
            {
                this.timeTo = value;
            }
        }
        public string HostName
        {
            get
            {
                return this.hostname;
            }
            set
            {
                this.hostname = value;
            }
        }
        public string AccountName
        {
            get
            {
                return this.accountname;
            }
            set
            {
                this.accountname = value;
            }
        }
        public int GroupId
        {
            get
            {
                return this.groupid;
            }
            set
            {
                this.groupid = value;
            }
        }
        public string ProcessName
        {
            get
            {
                return this.procname;
            }
            set
            {
                this.procname = value;
            }
        }
    }
}
