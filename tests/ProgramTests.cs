/*
 * Runs the program's windows end to end against a fresh database: the registration check, the
 * registration window, the video window and the main window with its rounds, scores and edit-mode
 * layout. The registration tests first delete the stored registry value so that the machine starts
 * unregistered. Waiting on dialogs or on self-closing forms uses a background thread with a time
 * limit, a Forms timer, or a DoEvents loop.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using MyProject;
using Xunit;

public class ProgramTests
{
    /// <summary>
    /// A new instance for each test means each one starts from a clean database and MyModule state.
    /// </summary>
    public ProgramTests()
    {
        Fresh.Reset();
    }

    [Fact]
    public void CheckRegOnAFreshMachineLeavesItUnregisteredWithoutADialog()
    {
        // Removing the stored value makes the machine look unregistered.
        using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Baidu\BDLOG\meplugin"))
        {
            key.DeleteValue("KnowledgeContest", false);
        }
        // The log file is deleted afterwards only if this test created it.
        string log = Path.Combine(Application.StartupPath, "日志.ini");
        bool hadLog = File.Exists(log);
        MyModule.WhetherReg = false;
        bool result = false;
        // A dialog would block this thread, so it runs apart and is given a time limit.
        Thread thread = new Thread(() => result = new SoftReg().CheckReg());
        thread.IsBackground = true;
        thread.Start();

        Assert.True(thread.Join(TimeSpan.FromSeconds(60)), "CheckReg showed a dialog");
        if (!hadLog)
        {
            File.Delete(log);
        }
        // CheckReg returns true but leaves WhetherReg false, and fills machineCode with 24
        // characters.
        Assert.True(result);
        Assert.False(MyModule.WhetherReg);
        Assert.Equal(24, MyModule.machineCode.Length);
    }

    [Fact]
    public void RegistrationWindowRefusesAWrongCode()
    {
        using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Baidu\BDLOG\meplugin"))
        {
            key.DeleteValue("KnowledgeContest", false);
        }
        MyModule.WhetherReg = false;
        MyModule.machineCode = "abcdefghijklmnopqrstuvwx";
        Form4 form = new Form4();
        form.Show();
        bool refused = false;
        // The refusal box is modal, so PerformClick does not return until the box closes. A Forms
        // timer still ticks inside that modal loop, closes the box titled '提示！' and records that
        // it appeared.
        System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
        timer.Interval = 200;
        timer.Tick += delegate
        {
            Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(open => open.Text == "提示！");
            if (box != null)
            {
                refused = true;
                box.Close();
            }
        };
        timer.Start();

        form.Controls.OfType<TextBox>().Single(box => !box.ReadOnly).Text = "ABCDEFGHIJKLMNOPQRSTUVWX";
        ((Button)form.AcceptButton).PerformClick();
        timer.Stop();

        // A wrong code leaves the window open, keeps the machine code shown read-only and writes
        // no registry value.
        Assert.True(refused);
        Assert.False(MyModule.WhetherReg);
        Assert.False(form.IsDisposed);
        Assert.Equal("abcdefghijklmnopqrstuvwx", form.Controls.OfType<TextBox>().Single(box => box.ReadOnly).Text);
        using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Baidu\BDLOG\meplugin"))
        {
            Assert.Null(key.GetValue("KnowledgeContest"));
        }
        form.Dispose();
    }

    [Fact]
    public void FormVideoClosesItselfWhenTheFileHasPlayed()
    {
        string file = Path.GetTempFileName();
        // Any existing file will do. DoEvents lets the form's own events run until it closes
        // itself, within a 10 second limit.
        File.WriteAllBytes(file, new byte[4096]);
        FormVideo video = new FormVideo();

        video.Ini(file);
        video.Show();
        Stopwatch watch = Stopwatch.StartNew();
        while (!video.IsDisposed && watch.Elapsed < TimeSpan.FromSeconds(10))
        {
            Application.DoEvents();
            Thread.Sleep(10);
        }

        Assert.True(video.IsDisposed);
        File.Delete(file);
    }

    [Fact]
    public void WindowShowsSubRoundsRuleTitleAndScores()
    {
        // A quote in the round name must not break the sub-round query.
        Fresh.Db.getsqlcom("update 环节设置 set 名称='必''答题' where 名称='必答题'");
        Fresh.Db.getsqlcom("update 系统设置 set 环节名称='必''答题' where 环节名称='必答题'");
        Form1 window = new Form1();
        window.Show();
        // The round tile is still found by Str_name '必答题', although 名称 now holds the quote.
        Control_Pw round = window.Controls.OfType<Control_Pw>().Single(pw => pw.Str_name == "必答题");
        Control_Biaoqian rule = window.Controls.OfType<Control_Biaoqian>().Single();
        Assert.True(MyModule.bool_start);
        Assert.True(MyModule.bool_isload);
        Assert.False(rule.Visible);

        // Opening the round replaces its tile with its two sub-round tiles, in order, and shows
        // its rule label.
        round.Control_Pw_Click(round, EventArgs.Empty);
        BasicControl[] childs = window.Controls.OfType<BasicControl>().ToArray();
        Assert.Equal(new[] { "第一轮", "第二轮" }, childs.Select(child => child.Str_name));
        Assert.False(round.Visible);
        Assert.True(rule.Visible);
        Assert.Equal("必答题规则", rule.lab.Text);

        childs[1].BasicControl_Click(childs[1], EventArgs.Empty);
        // The title joins the round name, the sub-round name and that sub-round's points, 20.
        Assert.Equal("必'答题 第二轮 20分", window.Text);

        Control_Score score = window.Controls.OfType<Control_Score>().Single(team => team.Str_name == "3号代表队");
        // Adding points for team 3 uses the selected sub-round's 20 points.
        score.Lb_Name_Click(score, EventArgs.Empty);
        Assert.Equal("20", score.tb_score.Text);
        Assert.Equal("20", Fresh.Value("select 得分 from 代表队信息 where 名称='3号代表队'"));

        // Escape removes the sub-round tiles and shows the round tile again.
        Fresh.Raise(window, "OnKeyDown", new KeyEventArgs(Keys.Escape));
        Assert.Empty(window.Controls.OfType<BasicControl>());
        Assert.True(round.Visible);
        window.Dispose();
    }

    [Fact]
    public void LayoutChangedInEditModeIsThereAfterARestart()
    {
        Form1 window = new Form1();
        window.Show();
        ToolStripItem edit = window.ContextMenuStrip.Items["编辑模式ToolStripMenuItem"];
        Control_Pw round = window.Controls.OfType<Control_Pw>().First();
        Control_Score score = window.Controls.OfType<Control_Score>().Last();

        // The first click puts every tile in edit mode and clears bool_start; the second click
        // leaves edit mode.
        edit.PerformClick();
        Assert.False(MyModule.bool_start);
        Assert.True(round.Bool_Edit);
        Assert.True(score.Bool_Edit);
        round.Location = new System.Drawing.Point(100, 400);
        score.Location = new System.Drawing.Point(900, 10);
        edit.PerformClick();
        Assert.True(MyModule.bool_start);
        Assert.False(round.Bool_Edit);
        window.Dispose();

        // A new window, not even shown, puts the tiles where they were moved, so the layout is
        // stored by the time the first window is disposed.
        window = new Form1();
        Assert.Equal(new System.Drawing.Point(100, 400), window.Controls.OfType<Control_Pw>().First().Location);
        Assert.Equal(new System.Drawing.Point(900, 10), window.Controls.OfType<Control_Score>().Last().Location);
        window.Dispose();
    }
}
