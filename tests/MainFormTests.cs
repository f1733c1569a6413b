/*
 * Each test resets six database tables to the same rows, stores an output folder in the registry,
 * shows MainForm and drives its controls, then checks the CSV written, the message box texts and
 * the registry. A Windows Forms timer, started before the form is created, answers every dialog
 * that opens, so modal boxes shown during load or export never block the test. The timer only
 * ticks while messages are pumped, which happens inside modal loops and in WaitFor. Dispose stops
 * the timer, closes the form and removes the temporary folder.
 */
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using PelleNix;
using Xunit;

/// <summary>
/// Drives MainForm against the jallatix database as a user would; each test replaces the rows
/// of every table with its own.
/// </summary>
public class MainFormTests : IDisposable
{
    private const string ConnectionString = "DRIVER={MySQL ODBC 5.1 Driver};SERVER=localhost;DATABASE=jallatix;UID=root;PASSWORD=<password>;";
    private const string RegistryKeyName = @"Software\BELNORIA\JallaTix\LogonManager";
    /// <summary>
    /// The exact first line every exported CSV is expected to have.
    /// </summary>
    private const string Header = "プロセス名,コンピュータ名,ポーリング回数";

    /// <summary>
    /// A fresh folder per test instance; Export relies on it holding at most one file.
    /// </summary>
    private readonly string outDir = Path.Combine(Path.GetTempPath(), "pellenix-" + Guid.NewGuid().ToString("N"));
    private readonly List<string> messages = new List<string>();
    /// <summary>
    /// Forms the timer has already handled, so each dialog is answered only once even though it
    /// stays open across several ticks.
    /// </summary>
    private readonly HashSet<Form> answered = new HashSet<Form>();
    private readonly System.Windows.Forms.Timer answerTimer = new System.Windows.Forms.Timer();
    /// <summary>
    /// Left null unless a test needs to answer a non-message dialog; such dialogs are then left
    /// open.
    /// </summary>
    private Action<Form> answerDialog;
    private MainForm form;

    public MainFormTests()
    {
        Directory.CreateDirectory(outDir);
        // All six tables are emptied before inserting, so every test sees exactly the rows below
        // whatever an earlier test left.
        Execute("DELETE FROM groups");
        Execute("DELETE FROM hosts");
        Execute("DELETE FROM rlthstgrps");
        Execute("DELETE FROM grpauths");
        Execute("DELETE FROM grpprocs");
        Execute("DELETE FROM usehorprocs");
        // Each triple is id, name, parent id; the expected group list shows 本社 at the top, 営業部 and
        // 開発部 under it and 第一課 under 営業部.
        Execute("INSERT INTO groups VALUES (?, ?, ?), (?, ?, ?), (?, ?, ?), (?, ?, ?)",
            1, "本社", 0, 2, "営業部", 1, 3, "第一課", 2, 4, "開発部", 1);
        Execute("INSERT INTO hosts VALUES (?, ?), (?, ?), (?, ?)", 1, "PC-A", 2, "PC-B", 3, "PC-C");
        // Pairs are host id then group id: PC-A is in 第一課, PC-B in 開発部 and PC-C in 営業部.
        Execute("INSERT INTO rlthstgrps VALUES (?, ?), (?, ?), (?, ?)", 1, 3, 2, 4, 3, 2);
        Execute("INSERT INTO grpauths VALUES (?, ?), (?, ?), (?, ?), (?, ?), (?, ?), (?, ?)",
            1, 1, 1, 2, 1, 3, 1, 4, 2, 2, 2, 3);
        Execute("INSERT INTO grpprocs VALUES (?, ?), (?, ?), (?, ?)",
            "notepad.exe", "メモ帳", "calc.exe", "電卓", "excel.exe", "Excel");
        // Times sit just inside and just outside 09:00:00–17:59:59, and other.exe has no row in
        // grpprocs, so each filter can be seen dropping rows.
        foreach (object[] row in new[]
        {
            new object[] { 1, "notepad.exe", "2014-02-01 08:59:59", 100 },
            new object[] { 1, "notepad.exe", "2014-02-01 09:00:00", 1 },
            new object[] { 1, "notepad.exe", "2014-02-02 17:59:59", 2 },
            new object[] { 1, "notepad.exe", "2014-02-03 12:00:00", 4 },
            new object[] { 1, "notepad.exe", "2014-02-03 18:00:00", 200 },
            new object[] { 1, "notepad.exe", "2014-02-04 10:00:00", 400 },
            new object[] { 2, "notepad.exe", "2014-02-02 10:00:00", 8 },
            new object[] { 3, "excel.exe", "2014-02-02 10:00:00", 16 },
            new object[] { 2, "calc.exe", "2014-02-01 10:00:00", 32 },
            new object[] { 1, "other.exe", "2014-02-02 10:00:00", 800 },
        })
        {
            Execute("INSERT INTO usehorprocs VALUES (?, ?, ?, ?)", row);
        }
    }

    public void Dispose()
    {
        // The timer is stopped first so no tick touches a form being disposed.
        answerTimer.Dispose();
        if (form != null && !form.IsDisposed)
        {
            form.Dispose();
        }
        // Recursive, so any exported CSV is removed too.
        Directory.Delete(outDir, true);
    }

    private static object Execute(string sql, params object[] values)
    {
        // A new connection per call, closed on return, so none stays open to skew the process-list
        // count.
        using (OdbcConnection connection = new OdbcConnection(ConnectionString))
        using (OdbcCommand command = new OdbcCommand(sql, connection))
        {
            foreach (object value in values)
            {
                // Values bind to the ? markers by position, in the order given.
                command.Parameters.Add(new OdbcParameter { Value = value });
            }
            connection.Open();
            // Returns the first column of the first row, used only for the COUNT query; statements
            // without rows give null.
            return command.ExecuteScalar();
        }
    }

    /// <summary>
    /// Shows MainForm with the given saved folder, and answers every message box with OK,
    /// recording its text, and every folder dialog with answerDialog.
    /// </summary>
    private void ShowForm(string savedFolder)
    {
        // Written before the form exists so the form reads it when it starts.
        using (RegistryKey key = Registry.LocalMachine.CreateSubKey(RegistryKeyName))
        {
            key.SetValue("OutPutDir", savedFolder);
        }
        answerTimer.Interval = 100;
        answerTimer.Tick += (sender, e) =>
        {
            foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
            {
                // Skips the main form and any form already handled; HashSet.Add returns false on a
                // repeat.
                if (open == form || !answered.Add(open))
                {
                    continue;
                }
                if (open.GetType().Name == "MessageBoxForm")
                {
                    // The text of Mono's message box is read from its private field.
                    messages.Add((string) open.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(open));
                    // Close is queued through BeginInvoke instead of being called inside the tick.
                    open.BeginInvoke(new MethodInvoker(open.Close));
                }
                else if (answerDialog != null)
                {
                    answerDialog(open);
                }
            }
        };
        answerTimer.Start();
        form = new MainForm();
        form.Show();
    }

    private T Control<T>(string name) where T : Control
    {
        // Looks only among the form's direct children; a wrong type makes the cast throw.
        return (T) form.Controls[name];
    }

    private static IEnumerable<Control> AllControls(Control parent)
    {
        // Depth first, each parent before its children; the root itself is not included.
        return parent.Controls.Cast<Control>().SelectMany(child => new[] { child }.Concat(AllControls(child)));
    }

    private static void WaitFor(Func<bool> done)
    {
        DateTime end = DateTime.Now.AddSeconds(30);
        while (!done() && DateTime.Now < end)
        {
            // Pumping lets the timer tick and the form finish its work while the test waits.
            Application.DoEvents();
            Thread.Sleep(20);
        }
        // Fails the test if the condition is still false after 30 seconds.
        Assert.True(done());
    }

    /// <summary>
    /// Sets the criteria, types any given text into both lists, clicks 実行 and waits for the
    /// export to finish; returns the lines of the written CSV, or null when none was written.
    /// </summary>
    private string[] Export(string from, string to, string hourFrom, string hourTo, int groupIndex, int processIndex, string typed = null)
    {
        Control<DateTimePicker>("startDateTimePicker").Value = DateTime.Parse(from);
        Control<DateTimePicker>("endDateTimePicker").Value = DateTime.Parse(to);
        Control<DateTimePicker>("startTimePicker").Value = DateTime.Parse(from + " " + hourFrom);
        // Both time pickers get the start date, so only their time of day matters.
        Control<DateTimePicker>("endTimePicker").Value = DateTime.Parse(from + " " + hourTo);
        Control<ComboBox>("groupComboBox").SelectedIndex = groupIndex;
        Control<ComboBox>("processComboBox").SelectedIndex = processIndex;
        if (typed != null)
        {
            // A key pressed in a list goes to the edit box that Mono's ComboBox has only while the
            // list is editable.
            foreach (string name in new[] { "groupComboBox", "processComboBox" })
            {
                TextBox edit = (TextBox) typeof(ComboBox).GetField("textbox_ctrl", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Control<ComboBox>(name));
                if (edit != null)
                {
                    // A key press is sent first so the box reacts as it would to typing, then the
                    // text is set.
                    typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(edit, new object[] { new KeyPressEventArgs(typed[0]) });
                    edit.Text = typed;
                }
            }
        }
        Control<Button>("okButton").PerformClick();
        // Finished when a message has been recorded and both buttons are enabled again.
        WaitFor(() => messages.Count > 0 && Control<Button>("okButton").Enabled && Control<Button>("cancelButton").Enabled);
        // Throws if more than one file was written.
        string file = Directory.GetFiles(outDir).SingleOrDefault();
        return file == null ? null : File.ReadAllLines(file);
    }

    [Fact]
    public void StartShowsTitleHourWindowAndSavedFolder()
    {
        ShowForm(outDir);

        Assert.Equal("JallaTix2.0", form.Text);
        Assert.Equal(new TimeSpan(0, 0, 0), Control<DateTimePicker>("startTimePicker").Value.TimeOfDay);
        Assert.Equal(new TimeSpan(23, 59, 59), Control<DateTimePicker>("endTimePicker").Value.TimeOfDay);
        Assert.Equal(outDir, Control<Label>("folderLabel").Text);
    }

    [Fact]
    public void LoadListsGroupTreeAndProcesses()
    {
        ShowForm(outDir);

        Assert.Equal(new[] { "すべてのグループ", "本社", "　営業部", "　　第一課", "　開発部" },
            Control<ComboBox>("groupComboBox").Items.Cast<object>().Select(item => item.ToString()));
        // grpprocs names are listed after すべて; index 2 is メモ帳 and group index 2 is 営業部.
        Assert.Equal(new[] { "すべて", "Excel", "メモ帳", "電卓" },
            Control<ComboBox>("processComboBox").Items.Cast<object>().Select(item => item.ToString()));
        Assert.Empty(messages);
        // Only the connection of this query is left open.
        Assert.Equal(1, Convert.ToInt32(Execute("SELECT COUNT(*) FROM information_schema.processlist WHERE db = 'jallatix'")));
    }

    [Theory]
    [InlineData("OK")]
    [InlineData("Cancel")]
    public void ChooseFolderShowsChosenOrKeepsPrevious(string answer)
    {
        ShowForm(outDir);
        answerDialog = dialog =>
        {
            TreeView tree = AllControls(dialog).OfType<TreeView>().Single();
            // Picks the Personal node under the first root so OK has a known folder to return.
            tree.SelectedNode = tree.Nodes[0].Nodes.Cast<TreeNode>().First(node => node.Text == "Personal");
            AllControls(dialog).OfType<Button>().Single(button => button.Text == answer).PerformClick();
        };

        Control<Button>("selectFolderButton").PerformClick();

        string expected = answer == "OK" ? Environment.GetFolderPath(Environment.SpecialFolder.Personal) : outDir;
        Assert.Equal(expected, Control<Label>("folderLabel").Text);
    }

    [Fact]
    public void ExportWritesSumsPerProcessAndHostAndSavesFolder()
    {
        ShowForm(outDir);
        using (RegistryKey key = Registry.LocalMachine.OpenSubKey(RegistryKeyName, true))
        {
            // The value is removed after loading, so the check at the end shows that the export
            // itself saved the folder.
            key.DeleteValue("OutPutDir");
        }

        string[] lines = Export("2014-02-01", "2014-02-03", "09:00:00", "17:59:59", 0, 0);

        // メモ帳 on PC-A sums 1 + 2 + 4 = 7; 100 at 08:59:59 and 200 at 18:00 fall outside the hours,
        // 400 on 02-04 is after the last day, and other.exe's 800 is dropped.
        Assert.Equal(new[] { Header, "Excel,PC-C,16", "メモ帳,PC-A,7", "メモ帳,PC-B,8", "電卓,PC-B,32" }, lines);
        Assert.StartsWith("proc-all(20140201-20140203)_", Path.GetFileName(Directory.GetFiles(outDir).Single()));
        Assert.Equal(new[] { "CSVファイルを出力しました。" }, messages);
        using (RegistryKey key = Registry.LocalMachine.OpenSubKey(RegistryKeyName))
        {
            Assert.Equal(outDir, key.GetValue("OutPutDir"));
        }
    }

    [Theory]
    [InlineData("2014-02-01", "2014-02-01", "09:00:00", "17:59:59", 0, 0, "メモ帳,PC-A,1|電卓,PC-B,32")]
    [InlineData("2014-02-03", "2014-02-03", "00:00:00", "23:59:59", 0, 0, "メモ帳,PC-A,204")]
    [InlineData("2014-02-01", "2014-02-04", "09:00:00", "17:59:59", 0, 2, "メモ帳,PC-A,407|メモ帳,PC-B,8")]
    [InlineData("2014-02-01", "2014-02-03", "09:00:00", "17:59:59", 2, 0, "Excel,PC-C,16|メモ帳,PC-A,7")]
    public void ExportAppliesDaysHoursProcessAndGroupRights(string from, string to, string hourFrom, string hourTo, int groupIndex, int processIndex, string rows)
    {
        ShowForm(outDir);

        string[] lines = Export(from, to, hourFrom, hourTo, groupIndex, processIndex);

        Assert.Equal(new[] { Header }.Concat(rows.Split('|')), lines);
    }

    [Fact]
    public void ExportKeepsChosenEntriesWhenTextIsTyped()
    {
        ShowForm(outDir);

        // Typed text must not replace the selected 営業部 and メモ帳.
        string[] lines = Export("2014-02-01", "2014-02-01", "09:00:00", "17:59:59", 2, 2, "notepad");

        Assert.Equal(new[] { Header, "メモ帳,PC-A,1" }, lines);
    }

    [Theory]
    [InlineData("2014-02-03", "2014-02-01", "09:00:00", "17:59:59", "", "指定された期間が正しくありません。")]
    [InlineData("2014-02-01", "2014-02-03", "18:00:00", "09:59:59", "", "指定された期間が正しくありません。")]
    [InlineData("2014-02-01", "2014-02-03", "09:00:00", "17:59:59", "none", "出力先フォルダを指定してください。")]
    [InlineData("2014-02-01", "2014-02-03", "09:00:00", "17:59:59", "missing", "指定された出力先フォルダが存在しません。")]
    [InlineData("2014-02-01", "2014-02-03", "09:00:00", "17:59:59", "broken", "データの取得に失敗しました。")]
    public void ExportErrorShowsMessageAndWritesNoFile(string from, string to, string hourFrom, string hourTo, string fault, string message)
    {
        // "none" saves an empty folder, "missing" a folder that does not exist.
        ShowForm(fault == "none" ? "" : fault == "missing" ? Path.Combine(outDir, "missing") : outDir);
        if (fault == "broken")
        {
            // Renaming the table makes the query fail.
            Execute("RENAME TABLE usehorprocs TO usehorprocs_broken");
        }
        try
        {
            Assert.Null(Export(from, to, hourFrom, hourTo, 0, 0));
        }
        finally
        {
            // Restored even if the assertion fails, so later tests find the table.
            if (fault == "broken")
            {
                Execute("RENAME TABLE usehorprocs_broken TO usehorprocs");
            }
        }
        Assert.Equal(new[] { message }, messages);
    }

    [Fact]
    public void CancelClosesForm()
    {
        ShowForm(outDir);

        Control<Button>("cancelButton").PerformClick();

        Assert.True(form.IsDisposed);
    }
}
