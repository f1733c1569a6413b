/*
 * Builds a CSV report of summed polling counts per process and host. The user picks a date and
 * hour window, a group, a process and an output folder. On load, the group and process lists are
 * filled from DBDao while a splash screen is shown. The OK click packs the choices into a
 * SearchSetting, stores CSVOutputThread in the static delegate and starts it with BeginInvoke. On
 * a worker thread, that method builds the SQL text, fetches rows and writes the file. CSVCallback
 * then ends the call, saves the folder to the registry and re-enables the buttons on the UI
 * thread.
 */
using Microsoft.Win32;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace PelleNix
{
    public partial class MainForm : Form
    {
        #region Fields

        private Button cancelButton;
        private Label charLabel;
        private DateTimePicker endDateTimePicker;
        /// <summary>
        /// Current output folder: read from the registry in the constructor, replaced by the browse
        /// dialog, and copied into each SearchSetting as Outdir.
        /// </summary>
        private string folder_Str;
        private Label folderLabel;
        private Button okButton;
        private Label selectDateLabel;
        private Button selectFolderButton;
        private Label selectFolderLabel;
        private Label processLabel;
        private ComboBox accountComboBox;
        private ComboBox computerComboBox;
        private Label groupLabel;
        private ComboBox groupComboBox;
        private ComboBox processComboBox;
        private DateTimePicker startTimePicker;
        private DateTimePicker endTimePicker;
        private Label label1;
        private DateTimePicker startDateTimePicker;
        /// <summary>
        /// Static so that CSVCallback can call EndInvoke on the same delegate that started the
        /// work; each OK click reassigns it before BeginInvoke.
        /// </summary>
        private static ThreadMethodDelegate threadMethodDelegate;

        #endregion

        #region Constructors

        public MainForm()
        {
            InitializeComponent();

            this.Text = Properties.Resources.Program_Name;
            string folder = "";
            // folder stays "" when the registry key is absent.
            loadOutputFolder(ref folder);
            folder_Str = folder;
            folderLabel.Text = folder_Str;
            DateTime now = DateTime.Now;
            // The default hour window spans the whole day, 00:00:00 to 23:59:59.
            startTimePicker.Value = new DateTime(now.Year, now.Month, now.Day, 0, 0, 0);
            endTimePicker.Value = new DateTime(now.Year, now.Month, now.Day, 23, 59, 59);
        }

        #endregion

        #region Methods

        private void cancelButton_Click(object sender, EventArgs e)
        {
            Dispose();
        }

        private delegate void SetButtonDelegate();

        /// <summary>
        /// Both list boxes use DropDownList, so only listed entries can be chosen, and index 0 is
        /// the first item added here, which okButton_Click treats as no filter.
        /// </summary>
        private void InitializeComponent()
        {
            this.selectDateLabel = new System.Windows.Forms.Label();
            this.startDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.charLabel = new System.Windows.Forms.Label();
            this.endDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.selectFolderLabel = new System.Windows.Forms.Label();
            this.selectFolderButton = new System.Windows.Forms.Button();
            this.folderLabel = new System.Windows.Forms.Label();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.processLabel = new System.Windows.Forms.Label();
            this.accountComboBox = new System.Windows.Forms.ComboBox();
            this.computerComboBox = new System.Windows.Forms.ComboBox();
            this.groupLabel = new System.Windows.Forms.Label();
            this.groupComboBox = new System.Windows.Forms.ComboBox();
            this.processComboBox = new System.Windows.Forms.ComboBox();
            this.startTimePicker = new System.Windows.Forms.DateTimePicker();
            this.endTimePicker = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // selectDateLabel
            // 
            this.selectDateLabel.AutoSize = true;
            this.selectDateLabel.Location = new System.Drawing.Point(34, 25);
            this.selectDateLabel.Name = "selectDateLabel";
            this.selectDateLabel.Size = new System.Drawing.Size(145, 12);
            this.selectDateLabel.TabIndex = 1;
            this.selectDateLabel.Text = "出力期間を指定してください。";
            this.selectDateLabel.Click += new System.EventHandler(this.selectDateLabel_Click);
            // 
            // startDateTimePicker
            // 
            this.startDateTimePicker.CustomFormat = "yyyy年MM月dd日 HH時";
            this.startDateTimePicker.Location = new System.Drawing.Point(62, 51);
            this.startDateTimePicker.Name = "startDateTimePicker";
            this.startDateTimePicker.Size = new System.Drawing.Size(105, 19);
            this.startDateTimePicker.TabIndex = 2;
            // 
            // charLabel
            // 
            this.charLabel.AutoSize = true;
            this.charLabel.Location = new System.Drawing.Point(173, 56);
            this.charLabel.Name = "charLabel";
            this.charLabel.Size = new System.Drawing.Size(17, 12);
            this.charLabel.TabIndex = 3;
            this.charLabel.Text = "～";
            // 
            // endDateTimePicker
            // 
            this.endDateTimePicker.CustomFormat = "yyyy年MM月dd日 HH時";
            this.endDateTimePicker.Location = new System.Drawing.Point(196, 51);
            this.endDateTimePicker.Name = "endDateTimePicker";
            this.endDateTimePicker.Size = new System.Drawing.Size(105, 19);
            this.endDateTimePicker.TabIndex = 4;
            // 
            // selectFolderLabel
            // 
            this.selectFolderLabel.AutoSize = true;
            this.selectFolderLabel.Location = new System.Drawing.Point(34, 254);
            this.selectFolderLabel.Name = "selectFolderLabel";
            this.selectFolderLabel.Size = new System.Drawing.Size(168, 12);
            this.selectFolderLabel.TabIndex = 5;
            this.selectFolderLabel.Text = "出力先フォルダを指定してください。";
            this.selectFolderLabel.Click += new System.EventHandler(this.selectFolderLabel_Click);
            // 
            // selectFolderButton
            // 
            this.selectFolderButton.Location = new System.Drawing.Point(62, 278);
            this.selectFolderButton.Name = "selectFolderButton";
            this.selectFolderButton.Size = new System.Drawing.Size(54, 23);
            this.selectFolderButton.TabIndex = 6;
            this.selectFolderButton.Text = "参照";
            this.selectFolderButton.UseVisualStyleBackColor = true;
            this.selectFolderButton.Click += new System.EventHandler(this.selectFolderButton_Click);
            // 
            // folderLabel
            // 
            this.folderLabel.AutoEllipsis = true;
            this.folderLabel.AutoSize = true;
            this.folderLabel.Location = new System.Drawing.Point(125, 283);
            this.folderLabel.MaximumSize = new System.Drawing.Size(260, 14);
            this.folderLabel.Name = "folderLabel";
            this.folderLabel.Size = new System.Drawing.Size(0, 12);
            this.folderLabel.TabIndex = 7;
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(234, 317);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(65, 23);
            this.okButton.TabIndex = 8;
            this.okButton.Text = "実行";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(310, 317);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(65, 23);
            this.cancelButton.TabIndex = 9;
            this.cancelButton.Text = "キャンセル";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // processLabel
            // 
            this.processLabel.AutoSize = true;
            this.processLabel.Location = new System.Drawing.Point(34, 186);
            this.processLabel.Name = "processLabel";
            this.processLabel.Size = new System.Drawing.Size(146, 12);
            this.processLabel.TabIndex = 10;
            this.processLabel.Text = "プロセス名を指定してください。";
            this.processLabel.Click += new System.EventHandler(this.processLabel_Click);
            // 
            // accountComboBox
            // 
            this.accountComboBox.FormattingEnabled = true;
            this.accountComboBox.Items.AddRange(new object[] {
            "全てのアカウント"});
            this.accountComboBox.Location = new System.Drawing.Point(339, 212);
            this.accountComboBox.Name = "accountComboBox";
            this.accountComboBox.Size = new System.Drawing.Size(140, 20);
            this.accountComboBox.TabIndex = 11;
            this.accountComboBox.Visible = false;
            // 
            // computerComboBox
            // 
            this.computerComboBox.FormattingEnabled = true;
            this.computerComboBox.Items.AddRange(new object[] {
            "全てのコンピュータ"});
            this.computerComboBox.Location = new System.Drawing.Point(339, 143);
            this.computerComboBox.Name = "computerComboBox";
            this.computerComboBox.Size = new System.Drawing.Size(140, 20);
            this.computerComboBox.TabIndex = 13;
            this.computerComboBox.Visible = false;
            // 
            // groupLabel
            // 
            this.groupLabel.AutoSize = true;
            this.groupLabel.Location = new System.Drawing.Point(34, 119);
            this.groupLabel.Name = "groupLabel";
            this.groupLabel.Size = new System.Drawing.Size(147, 12);
            this.groupLabel.TabIndex = 12;
            this.groupLabel.Text = "グループ名を指定してください。";
            this.groupLabel.Click += new System.EventHandler(this.groupLabel_Click);
            // 
            // groupComboBox
            // 
            this.groupComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.groupComboBox.FormattingEnabled = true;
            this.groupComboBox.Items.AddRange(new object[] {
            "すべてのグループ"});
            this.groupComboBox.Location = new System.Drawing.Point(62, 143);
            this.groupComboBox.Name = "groupComboBox";
            this.groupComboBox.Size = new System.Drawing.Size(271, 20);
            this.groupComboBox.TabIndex = 14;
            // 
            // processComboBox
            // 
            this.processComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.processComboBox.FormattingEnabled = true;
            this.processComboBox.Items.AddRange(new object[] {
            "すべて"});
            this.processComboBox.Location = new System.Drawing.Point(62, 212);
            this.processComboBox.Name = "processComboBox";
            this.processComboBox.Size = new System.Drawing.Size(271, 20);
            this.processComboBox.TabIndex = 15;
            // 
            // startTimePicker
            // 
            this.startTimePicker.CustomFormat = "HH時00分";
            this.startTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.startTimePicker.Location = new System.Drawing.Point(62, 76);
            this.startTimePicker.Name = "startTimePicker";
            this.startTimePicker.ShowUpDown = true;
            this.startTimePicker.Size = new System.Drawing.Size(105, 19);
            this.startTimePicker.TabIndex = 16;
            // 
            // endTimePicker
            // 
            this.endTimePicker.CustomFormat = "HH時59分";
            this.endTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.endTimePicker.Location = new System.Drawing.Point(196, 76);
            this.endTimePicker.Name = "endTimePicker";
            this.endTimePicker.ShowUpDown = true;
            this.endTimePicker.Size = new System.Drawing.Size(105, 19);
            this.endTimePicker.TabIndex = 17;
            this.endTimePicker.Value = new System.DateTime(2014, 2, 25, 16, 59, 0, 0);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(173, 81);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(17, 12);
            this.label1.TabIndex = 18;
            this.label1.Text = "～";
            // 
            // MainForm
            // 
            this.ClientSize = new System.Drawing.Size(414, 365);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.endTimePicker);
            this.Controls.Add(this.startTimePicker);
            this.Controls.Add(this.processComboBox);
            this.Controls.Add(this.groupComboBox);
            this.Controls.Add(this.computerComboBox);
            this.Controls.Add(this.groupLabel);
            this.Controls.Add(this.accountComboBox);
            this.Controls.Add(this.processLabel);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.folderLabel);
            this.Controls.Add(this.selectFolderButton);
            this.Controls.Add(this.selectFolderLabel);
            this.Controls.Add(this.endDateTimePicker);
            this.Controls.Add(this.charLabel);
            this.Controls.Add(this.startDateTimePicker);
            this.Controls.Add(this.selectDateLabel);
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "JallaTix2.0";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Returns null after showing a message when the start date is after the end date or the
        /// start time is after the end time.
        /// </summary>
        private static string makeSqlStr(SearchSetting setting)
        {
            DateTime dateFrom = setting.DateFrom, dateTo = setting.DateTo;
            string timeFrom, timeTo, fromDate, toDate;
            if (dateFrom.Date.CompareTo(dateTo.Date) > 0)
            {
                MessageBox.Show(null, Properties.Resources.MainForm_Date_Invalid, Properties.Resources.Program_Name, MessageBoxButtons.OK);
                return null;
            }
            // Adding the TimeSpan to DateTime.MinValue formats it as a clock time, e.g. 13 hours
            // gives "13:00:00".
            timeFrom = DateTime.MinValue.Add(setting.TimeFrom).ToString("HH:mm:ss");
            timeTo = DateTime.MinValue.Add(setting.TimeTo).ToString("HH:mm:ss");
            fromDate = dateFrom.Date.ToString("yyyy-MM-dd");
            toDate = dateTo.Date.ToString("yyyy-MM-dd");

            // Times are compared even when the dates differ, so a window whose start hour is after
            // its end hour is always rejected.
            if (setting.TimeFrom.CompareTo(setting.TimeTo) > 0)
            {
                MessageBox.Show(null, Properties.Resources.MainForm_Date_Invalid, Properties.Resources.Program_Name, MessageBoxButtons.OK);
                return null;
            }
            StringBuilder sb = new StringBuilder();
            sb.Append("SELECT grpprocs.disp_name, hosts.host_name, sum(num) ");
            sb.Append("FROM usehorprocs ");
            sb.Append("INNER JOIN hosts ON usehorprocs.host_id = hosts.id ");
            sb.Append("INNER JOIN rlthstgrps ON usehorprocs.host_id = rlthstgrps.host_id ");
            sb.Append("INNER JOIN groups ON groups.id = rlthstgrps.group_id ");
            sb.Append("INNER JOIN grpprocs ON grpprocs.process_name = usehorprocs.process_name ");
            // For several days, rows run from midnight on the first day to the last microsecond of
            // the last day, then each day is cut to the time window, e.g. 09:00:00–17:59:59 keeps
            // only those hours on every day.
            if (fromDate != toDate)
            {
                sb.AppendFormat("where usehorprocs.polling_time between '{0} 00:00:00' and '{1}' + INTERVAL 1 DAY - INTERVAL 1 MICROSECOND ", fromDate, toDate);
                sb.AppendFormat("and Time(usehorprocs.polling_time) between '{0}' and '{1}' ", timeFrom, timeTo);
            }
            else
            {
                // For one day, a single continuous span is used, e.g. date 09:00:00 to date
                // 17:59:59.
                sb.AppendFormat("where usehorprocs.polling_time between '{0} {1}' and '{0} {2}' ", fromDate, timeFrom, timeTo);
            }
            // Limits rows to the groups that grpauths lists for the chosen group id; "all groups"
            // arrives here as id 1.
            sb.AppendFormat("AND groups.id in (select group_id from grpauths where org_grp_id = {0}) ", setting.GroupId);
            if (!string.IsNullOrEmpty(setting.ProcessName))
            {
                // Backslashes and single quotes are doubled so that the name is read as one quoted
                // string literal.
                sb.AppendFormat("and usehorprocs.process_name = '{0}' ", setting.ProcessName.Replace("\\", "\\\\").Replace("'", "''"));
            }
            else
            {
                sb.Append("and usehorprocs.process_name in (select process_name from grpprocs) ");
            }
            // One row per host and process, with the sum of num; the three selected columns match
            // Header().
            sb.Append("GROUP BY usehorprocs.host_id, usehorprocs.process_name ");
            sb.Append("ORDER BY grpprocs.disp_name, hosts.host_name");
            return sb.ToString();
        }

        private string makeTheCSVFileName(SearchSetting setting)
        {
            // Reads the label's text rather than setting.Outdir; both come from folder_Str.
            string outdir = folderLabel.Text;
            if (outdir == null || outdir.Equals(""))
            {
                MessageBox.Show(null, Properties.Resources.MainForm_FilePath_NULL, Properties.Resources.Program_Name, MessageBoxButtons.OK);
                return null;
            }
            if (!Directory.Exists(outdir))
            {
                MessageBox.Show(null, Properties.Resources.MainForm_Folder_NotExist, Properties.Resources.Program_Name, MessageBoxButtons.OK);
                return null;
            }
            DateTime curTime = DateTime.Now;
            // Gives e.g. proc-all(startyyyyMMdd-endyyyyMMdd)_yyyyMMdd_HHmmss.csv; the creation
            // stamp makes runs in different seconds use different names.
            string filename = string.Format("proc-{0}({1}-{2})_{3}.csv", string.IsNullOrEmpty(setting.ProcessName) ? "all" : setting.ProcessName, 
                setting.DateFrom.ToString("yyyyMMdd"), setting.DateTo.ToString("yyyyMMdd"), curTime.ToString("yyyyMMdd_HHmmss"));
            return outdir + "\\" + filename;
        }
        /// <summary>
        /// Runs on a pool thread and returns true only when the query is built, a file name is set,
        /// rows come back non-null and the CSV is written.
        /// </summary>
        private static bool CSVOutputThread(SearchSetting setting)
        {
            DBDao dao = new DBDao();
            var sqlStr = makeSqlStr(setting);
            if(sqlStr != null)
            {
                var CSVfilename = setting.FileName;
                if (CSVfilename != null)
                {
                    ArrayList dataList = dao.getBasicDataList(sqlStr);

                    if (dataList != null)
                    {
                        return writeDataToCSV(dataList, CSVfilename);
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Matches CSVOutputThread so it can run asynchronously through BeginInvoke/EndInvoke.
        /// </summary>
        private delegate bool ThreadMethodDelegate(SearchSetting setting);

        private void okButton_Click(object sender, EventArgs e)
        {
            SearchSetting setting;
            string CSVfilename;

            // Rejects a reversed date range before any setting is built; makeSqlStr repeats this
            // check.
            if (startDateTimePicker.Value.Date.CompareTo(endDateTimePicker.Value.Date) > 0)
            {
                MessageBox.Show(null, Properties.Resources.MainForm_Date_Invalid, Properties.Resources.Program_Name, MessageBoxButtons.OK);
                return;
            }

            setting = new SearchSetting();
            setting.TimeFrom = startTimePicker.Value.TimeOfDay;
            setting.TimeTo = endTimePicker.Value.TimeOfDay;
            setting.DateFrom = startDateTimePicker.Value;
            setting.DateTo = endDateTimePicker.Value;
            // Index 0 means all groups and maps to id 1; any other item is cast to ComboboxItem
            // and its Key is unboxed as int, which throws if the key is not an int.
            setting.GroupId = groupComboBox.SelectedIndex != 0 ? (int) ((ComboboxItem) groupComboBox.SelectedItem).Key : 1;
            // Index 0 maps to an empty name, which the query and the file name treat as all
            // processes.
            setting.ProcessName = processComboBox.SelectedIndex != 0 ? ((ComboboxItem) processComboBox.SelectedItem).Key.ToString() : "";
            setting.Outdir = folder_Str;
            CSVfilename = makeTheCSVFileName(setting);
            if (CSVfilename == null)
            {
                return;
            }
            setting.FileName = CSVfilename;
            // The buttons stay disabled until CSVCallback re-enables them, so no second export
            // starts while one runs.
            okButton.Enabled = false;
            cancelButton.Enabled = false;
            threadMethodDelegate = CSVOutputThread;
            // setting is also passed as the async state, so the callback can read Outdir.
            threadMethodDelegate.BeginInvoke(setting,CSVCallback, setting);
        }

        /// <summary>
        /// Runs on a pool thread when CSVOutputThread ends; EndInvoke rethrows any exception from
        /// it.
        /// </summary>
        private void CSVCallback(IAsyncResult ar)
        {
            threadMethodDelegate.EndInvoke(ar);
            SearchSetting setting=(SearchSetting)ar.AsyncState;
            // The folder is saved whether or not the export succeeded, because the result is
            // discarded.
            saveOutputFolder(setting.Outdir);
            // The button changes are marshalled to the UI thread through Invoke.
            okButton.Invoke(new MethodInvoker(() =>
                                                  {
                                                      okButton.Enabled = true;
                                                      cancelButton.Enabled = true;
                                                  }));
        }

        private void selectFolderButton_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog fbDialog = new FolderBrowserDialog();
            fbDialog.SelectedPath = folder_Str;
            // The dialog result is not checked; whatever SelectedPath holds afterwards becomes the
            // folder.
            fbDialog.ShowDialog();
            folder_Str = fbDialog.SelectedPath;
            folderLabel.Text = folder_Str;
        }

        /// <summary>
        /// Skips empty folders and swallows any exception, so a failed registry write does not
        /// affect the export.
        /// </summary>
        private static void saveOutputFolder(string folder)
        {
            if (string.IsNullOrEmpty(folder))
            {
                return;
            }

            try
            {
                using (RegistryKey subKey = Registry.LocalMachine.CreateSubKey(@"Software\BELNORIA\JallaTix\LogonManager"))
                {
                    if (subKey == null)
                    {
                        return;
                    }
                    subKey.SetValue("OutPutDir", folder);
                    subKey.Close();
                }
            }
            catch (Exception)
            {
            }
        }

        private void loadOutputFolder(ref string folder)
        {
            using (RegistryKey subKey = Registry.LocalMachine.OpenSubKey(@"Software\BELNORIA\JallaTix\LogonManager"))
            {
                if (subKey == null)
                {
                    return;
                }

                // A missing value yields the "" default.
                folder = (string)subKey.GetValue("OutPutDir", "");
                subKey.Close();
            }
        }

        private static string Header()
        {
            return "プロセス名,コンピュータ名,ポーリング回数";
        }

        private static bool writeDataToCSV(ArrayList dataList, string CSVfilename)
        {
            try
            {
                // append false overwrites an existing file; Encoding.Default writes in the
                // system's default code page.
                using (StreamWriter sw = new StreamWriter(CSVfilename, false, Encoding.Default))
                {
                    sw.WriteLine(Header());
                    for (int i = 0; i < dataList.Count; i++)
                    {
                        // Each element must be a ProcResultData, and its ToString supplies the
                        // whole CSV line.
                        sw.WriteLine(((ProcResultData) dataList[i]).ToString());
                    }
                    sw.Close();
                }
                // Shown from the worker thread with no owner window; any exception from opening or
                // writing shows the failure message and returns false instead.
                MessageBox.Show(null, Properties.Resources.MainForm_FileWrite_Sucess, Properties.Resources.Program_Name, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
            }
            catch (Exception)
            {
                MessageBox.Show(null, Properties.Resources.MainForm_CSVCreate_Fail, Properties.Resources.Program_Name, MessageBoxButtons.OK);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Loads the group and then the process list behind a splash screen; if the groups come
        /// back null, the process list is never loaded.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            SplashScreen sp = new SplashScreen();
            sp.Text = Properties.Resources.Program_Name;
            sp.SetLabel("グループ名の取得中");
            sp.Show();
            sp.Refresh();

            // Selects the built-in "all" entries before any fetched items are appended.
            groupComboBox.SelectedIndex = 0;
            processComboBox.SelectedIndex = 0;

            var dao = new DBDao();
            var groups = dao.GetGroups();
            if (groups != null)
            {
                groupComboBox.BeginUpdate();
                foreach (var group in groups)
                {
                    groupComboBox.Items.Add(group);
                }
                groupComboBox.EndUpdate();
            }
            else
            {
                // The splash is closed on the early return as well as at the end.
                sp.Close();
                return;
            }

            sp.SetLabel("プロセス名の取得中");
            sp.Refresh();

            var procs = dao.GetProcs();
            if (procs != null)
            {
                processComboBox.BeginUpdate();
                foreach (var proc in procs)
                {
                    processComboBox.Items.Add(proc);
                }
                processComboBox.EndUpdate();
            }
            sp.Close();
        }

        private void processLabel_Click(object sender, EventArgs e)
        {
        }

        private void groupLabel_Click(object sender, EventArgs e)
        {
        }

        private void selectFolderLabel_Click(object sender, EventArgs e)
        {
        }

        private void selectDateLabel_Click(object sender, EventArgs e)
        {
        }

        #endregion
    }
}
