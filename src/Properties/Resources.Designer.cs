namespace Properties {
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   厳密に型指定されたこのリソース クラスを使用して、すべての検索リソースの
        ///   現在のスレッドの CurrentUICulture プロパティをオーバーライドします。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string DBDao_Conn_Fail {
            get {
                return ResourceManager.GetString("DBDao_Conn_Fail", resourceCulture);
            }
        }
        
        internal static string DBDao_CSVTitle_Account {
            get {
                return ResourceManager.GetString("DBDao_CSVTitle_Account", resourceCulture);
            }
        }
        
        internal static string DBDao_CSVTitle_Date {
            get {
                return ResourceManager.GetString("DBDao_CSVTitle_Date", resourceCulture);
            }
        }
        
        internal static string DBDao_CSVTitle_EndTime {
            get {
                return ResourceManager.GetString("DBDao_CSVTitle_EndTime", resourceCulture);
            }
        }
        
        internal static string DBDao_CSVTitle_GroupName {
            get {
                return ResourceManager.GetString("DBDao_CSVTitle_GroupName", resourceCulture);
            }
        }
        
        internal static string DBDao_CSVTitle_PcName {
            get {
                return ResourceManager.GetString("DBDao_CSVTitle_PcName", resourceCulture);
            }
        }
        
        internal static string DBDao_CSVTitle_StartTime {
            get {
                return ResourceManager.GetString("DBDao_CSVTitle_StartTime", resourceCulture);
            }
        }
        
        internal static string DBDao_CSVTitle_WeekDay {
            get {
                return ResourceManager.GetString("DBDao_CSVTitle_WeekDay", resourceCulture);
            }
        }
        
        internal static string DBDao_NetworkAccess {
            get {
                return ResourceManager.GetString("DBDao_NetworkAccess", resourceCulture);
            }
        }
        
        internal static string DBDao_SQLexe_Fail {
            get {
                return ResourceManager.GetString("DBDao_SQLexe_Fail", resourceCulture);
            }
        }
        
        internal static string DBDao_Status {
            get {
                return ResourceManager.GetString("DBDao_Status", resourceCulture);
            }
        }
        
        internal static string DBDao_Week_Fri {
            get {
                return ResourceManager.GetString("DBDao_Week_Fri", resourceCulture);
            }
        }
        
        internal static string DBDao_Week_Invalid {
            get {
                return ResourceManager.GetString("DBDao_Week_Invalid", resourceCulture);
            }
        }
        
        internal static string DBDao_Week_Mon {
            get {
                return ResourceManager.GetString("DBDao_Week_Mon", resourceCulture);
            }
        }
        
        internal static string DBDao_Week_Sat {
            get {
                return ResourceManager.GetString("DBDao_Week_Sat", resourceCulture);
            }
        }
        
        internal static string DBDao_Week_Sun {
            get {
                return ResourceManager.GetString("DBDao_Week_Sun", resourceCulture);
            }
        }
        
        internal static string DBDao_Week_Thu {
            get {
                return ResourceManager.GetString("DBDao_Week_Thu", resourceCulture);
            }
        }
        
        internal static string DBDao_Week_Tue {
            get {
                return ResourceManager.GetString("DBDao_Week_Tue", resourceCulture);
            }
        }
        
        internal static string DBDao_Week_Wed {
            get {
                return ResourceManager.GetString("DBDao_Week_Wed", resourceCulture);
            }
        }
        
        internal static string LogStatus_AbnormalEnd {
            get {
                return ResourceManager.GetString("LogStatus_AbnormalEnd", resourceCulture);
            }
        }
        
        internal static string LogStatus_Logoff {
            get {
                return ResourceManager.GetString("LogStatus_Logoff", resourceCulture);
            }
        }
        
        internal static string LogStatus_Logon {
            get {
                return ResourceManager.GetString("LogStatus_Logon", resourceCulture);
            }
        }
        
        internal static string LogStatus_Shutdown {
            get {
                return ResourceManager.GetString("LogStatus_Shutdown", resourceCulture);
            }
        }
        
        internal static string LogStatus_Start {
            get {
                return ResourceManager.GetString("LogStatus_Start", resourceCulture);
            }
        }
        
        internal static string MainForm_Cancel_MSG {
            get {
                return ResourceManager.GetString("MainForm_Cancel_MSG", resourceCulture);
            }
        }
        
        internal static string MainForm_CSV_filename {
            get {
                return ResourceManager.GetString("MainForm_CSV_filename", resourceCulture);
            }
        }
        
        internal static string MainForm_CSV_MSGTitle {
            get {
                return ResourceManager.GetString("MainForm_CSV_MSGTitle", resourceCulture);
            }
        }
        
        internal static string MainForm_CSVCreate_Fail {
            get {
                return ResourceManager.GetString("MainForm_CSVCreate_Fail", resourceCulture);
            }
        }
        
        internal static string MainForm_Date_Invalid {
            get {
                return ResourceManager.GetString("MainForm_Date_Invalid", resourceCulture);
            }
        }
        
        internal static string MainForm_FilePath_NULL {
            get {
                return ResourceManager.GetString("MainForm_FilePath_NULL", resourceCulture);
            }
        }
        
        internal static string MainForm_FileWrite_Sucess {
            get {
                return ResourceManager.GetString("MainForm_FileWrite_Sucess", resourceCulture);
            }
        }
        
        internal static string MainForm_Folder_NotExist {
            get {
                return ResourceManager.GetString("MainForm_Folder_NotExist", resourceCulture);
            }
        }
        
        internal static string Program_Name {
            get {
                return ResourceManager.GetString("Program_Name", resourceCulture);
            }
        }
    }
}
