/*
 * Holds one process row (process name, host, count) as filled by DBDao.getBasicDataList.
 */
namespace PelleNix
{
    class ProcResultData
    {

        private string _host;
        private string _proc;
        private int _num;

        public string Host
        {
            set { this._host = value; }
            get { return this._host; }
        }
        public string Proc
        {
            set { this._proc = value; }
            get { return this._proc; }
        }
        public int Num
        {
            set { this._num = value; }
            get { return this._num; }
        }

        public override string ToString()
        {
            // Writes proc,host,num without quoting, so a.exe, PC1 and 3 give a.exe,PC1,3.
            return string.Format("{0},{1},{2}", this._proc, this._host, this._num);
        }

    }
}
