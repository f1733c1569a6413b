namespace PelleNix
{
    /// <summary>
    /// Members take the values 0 to 4 in the order listed.
    /// </summary>
    public enum LogStatus
    {
        AbnormalEnd,	//異常終了
        Logon, 			//ログオン
        Logoff, 		//ログオフ
        Start, 			//正常開始
        Shutdown 		//シャットダウン
    }
}
