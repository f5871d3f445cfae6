/*
 * Checks the quiz tiles one at a time against a fresh database. The round and sub-round tiles load
 * their settings into MyModule's static fields and raise UserControlBtnClicked, and the tests also
 * cover renaming, score tiles writing points, stored layout and dragging in edit mode. Each test
 * builds a control from a row read through Fresh, calls its handlers directly or raises its
 * protected On* methods, then checks MyModule, the control and the database. Tests that need a
 * created window host the control on a form with Fresh.Show and dispose that form at the end.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MyProject;
using Xunit;

public class ControlTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so every test starts from a new database, no
    /// config.ini and MyModule's starting values.
    /// </summary>
    public ControlTests()
    {
        Fresh.Reset();
    }

    [Fact]
    public void RoundWithSubRoundsLoadsTheRoundOnly()
    {
        // This is the round with sub-rounds, at index 0. dou_fz is set to -1 beforehand so the
        // last check shows that the click leaves the points untouched.
        Control_Pw pw = new Control_Pw(Fresh.Row("select * from 环节设置 where 名称='必答题'"), 0);
        int raised = 0;
        pw.UserControlBtnClicked += (s, e) => raised++;
        MyModule.dou_fz = -1;

        pw.Control_Pw_Click(pw, EventArgs.Empty);

        // One click raises the event once, records the round, marks that sub-rounds follow and
        // loads the round's rule text.
        Assert.Equal(1, raised);
        Assert.Equal("必答题", MyModule.Str_huanjiename);
        Assert.True(MyModule.bool_child);
        Assert.True(MyModule.bool_guize);
        Assert.Equal("必答题规则", MyModule.str_guize);
        Assert.Equal(-1, MyModule.dou_fz);
    }

    [Fact]
    public void RoundWithoutSubRoundsLoadsItsSettingAndKeepsTheTimerWhenUntimed()
    {
        Control_Pw pw = new Control_Pw(Fresh.Row("select * from 环节设置 where 名称='抢答题'"), 1);
        int raised = 0;
        pw.UserControlBtnClicked += (s, e) => raised++;
        // 99 is a marker: an untimed round must leave int_time as it was while bool_time goes
        // false.
        MyModule.int_time = 99;

        pw.Control_Pw_Click(pw, EventArgs.Empty);

        Assert.Equal(1, raised);
        Assert.False(MyModule.bool_child);
        Assert.Equal("抢答题", MyModule.Str_childhuanjiename);
        // dou_fz comes from the round's own setting, which holds 10 in the seeded data.
        Assert.Equal(10, MyModule.dou_fz);
        Assert.False(MyModule.bool_time);
        Assert.Equal(99, MyModule.int_time);
    }

    [Fact]
    public void MissingRowsOrEditModeRaiseNothing()
    {
        Control_Pw pw = new Control_Pw(Fresh.Row("select * from 环节设置 where 名称='抢答题'"), 1);
        BasicControl child = new BasicControl(Fresh.Row("select * from 系统设置 where 名称='第一轮'"), 0);
        int raised = 0;
        pw.UserControlBtnClicked += (s, e) => raised++;
        child.UserControlBtnClicked += (s, e) => raised++;
        Form form = Fresh.Show(pw);
        // In edit mode a click must not select the round.
        pw.Bool_Edit = true;
        pw.Control_Pw_Click(pw, EventArgs.Empty);
        pw.Bool_Edit = false;
        // With every 系统设置 row gone, neither the round without sub-rounds nor the sub-round finds
        // its setting, so neither raises the event.
        Fresh.Db.getsqlcom("delete from 系统设置");

        pw.Control_Pw_Click(pw, EventArgs.Empty);
        child.BasicControl_Click(child, EventArgs.Empty);

        Assert.Equal(0, raised);
        // The round name is still recorded, though no event fires.
        Assert.Equal("抢答题", MyModule.Str_huanjiename);
        form.Dispose();
    }

    [Fact]
    public void SubRoundLoadsItsSettingAndDefaultsAnEmptyTime()
    {
        // A NULL 时间 must default int_time to 30 while bool_time is still set, and 计时模式 2 must pass
        // through to int_timestyle.
        Fresh.Db.getsqlcom("update 系统设置 set 时间=NULL, 计时模式=2 where 名称='第二轮'");
        BasicControl child = new BasicControl(Fresh.Row("select * from 系统设置 where 名称='第二轮'"), 1);
        int raised = 0;
        child.UserControlBtnClicked += (s, e) => raised++;

        child.BasicControl_Click(child, EventArgs.Empty);

        Assert.Equal(1, raised);
        Assert.Equal("第二轮", MyModule.Str_childhuanjiename);
        Assert.Equal(20, MyModule.dou_fz);
        Assert.True(MyModule.bool_time);
        Assert.Equal(30, MyModule.int_time);
        Assert.Equal(2, MyModule.int_timestyle);
    }

    [Fact]
    public void RenameStoresAQuotedNameAndIgnoresABlankOne()
    {
        Control_Pw pw = new Control_Pw(Fresh.Row("select * from 环节设置 where 名称='必答题'"), 0);
        BasicControl child = new BasicControl(Fresh.Row("select * from 系统设置 where 名称='第一轮'"), 0);
        Form form = Fresh.Show(pw);
        form.Controls.Add(child);
        // Each panel2 holds a single button, which serves here as the rename confirmation.
        Button pwOk = pw.panel2.Controls.OfType<Button>().Single();
        Button childOk = child.panel2.Controls.OfType<Button>().Single();

        // A name made only of blanks is refused: the text box stays open and 别名 keeps its seeded
        // value.
        pw.重命名ToolStripMenuItem_Click(pw, EventArgs.Empty);
        pw.tb_name.Text = "   ";
        pwOk.PerformClick();
        Assert.True(pw.tb_name.Visible);
        Assert.Equal("必答题", Fresh.Value("select 别名 from 环节设置 where 名称='必答题'"));

        // Surrounding blanks are dropped and the single quote is stored as typed, both in the
        // round's 别名 and in the sub-round's 名称, which is matched by ID.
        pw.tb_name.Text = " 王's 轮 ";
        pwOk.PerformClick();
        child.重命名ToolStripMenuItem_Click(child, EventArgs.Empty);
        child.tb_name.Text = "O'Neil";
        childOk.PerformClick();

        Assert.False(pw.tb_name.Visible);
        Assert.Equal("王's 轮", pw.Lb_Name.Text);
        Assert.Equal("王's 轮", Fresh.Value("select 别名 from 环节设置 where 名称='必答题'"));
        Assert.Equal("O'Neil", Fresh.Value("select 名称 from 系统设置 where id=" + child.ID));

        // Opening the editor again offers the new name, so an unchanged OK keeps it.
        pw.重命名ToolStripMenuItem_Click(pw, EventArgs.Empty);
        Assert.Equal("王's 轮", pw.tb_name.Text);
        pwOk.PerformClick();
        Assert.Equal("王's 轮", Fresh.Value("select 别名 from 环节设置 where 名称='必答题'"));
        form.Dispose();
    }

    [Fact]
    public void ScoreTileAddsAndSubtractsThePoints()
    {
        Control_Score score = new Control_Score(Fresh.Row("select * from 代表队信息 where 名称='2号代表队'"), 1);
        MyModule.dou_fz = 10;

        // Lb_Name_Click adds dou_fz to the score and tb_score_Click subtracts it: 0 + 10 = 10,
        // then 10 - 10 - 10 = -10.
        score.Lb_Name_Click(score, EventArgs.Empty);
        Assert.Equal("10", score.tb_score.Text);
        Assert.Equal("10", Fresh.Value("select 得分 from 代表队信息 where id=" + score.ID));

        score.tb_score_Click(score, EventArgs.Empty);
        score.tb_score_Click(score, EventArgs.Empty);
        Assert.Equal("-10", score.tb_score.Text);
        Assert.Equal("-10", Fresh.Value("select 得分 from 代表队信息 where id=" + score.ID));
        // Only this team's row changes; team 1 keeps 0.
        Assert.Equal("0", Fresh.Value("select 得分 from 代表队信息 where 名称='1号代表队'"));

        // A missing score shows as an empty label, and both count from 0.
        Fresh.Db.getsqlcom("update 代表队信息 set 得分=NULL where 名称 in ('1号代表队', '3号代表队')");
        Control_Score first = new Control_Score(Fresh.Row("select * from 代表队信息 where 名称='1号代表队'"), 0);
        Control_Score third = new Control_Score(Fresh.Row("select * from 代表队信息 where 名称='3号代表队'"), 2);
        // A NULL score counts as 0, so one subtraction gives -10 for team 1 and one addition gives
        // 10 for team 3.
        first.tb_score_Click(first, EventArgs.Empty);
        third.Lb_Name_Click(third, EventArgs.Empty);
        Assert.Equal("-10", first.tb_score.Text);
        Assert.Equal("-10", Fresh.Value("select 得分 from 代表队信息 where id=" + first.ID));
        Assert.Equal("10", third.tb_score.Text);
        Assert.Equal("10", Fresh.Value("select 得分 from 代表队信息 where id=" + third.ID));
    }

    [Fact]
    public void SubRoundTileTakesTheBackgroundSetFromItsMenu()
    {
        BasicControl child = new BasicControl(Fresh.Row("select * from 系统设置 where 名称='第一轮'"), 0);
        // The sub-round tile starts on a white panel, and its menu item switches it to
        // transparent.
        Assert.Equal(Color.White, child.panel2.BackColor);

        child.ContextMenuStrip.Items["设置背景透明ToolStripMenuItem"].PerformClick();

        Assert.Equal(Color.Transparent, child.panel2.BackColor);
    }

    [Fact]
    public void SetFormatPlacesByDefaultAndClampsStoredBounds()
    {
        Control_Pw pw = new Control_Pw(Fresh.Row("select * from 环节设置 where 名称='抢答题'"), 1);
        // Without stored bounds the round tile is centred across the 1366 width set by Fresh.Reset
        // and placed 200 plus its own height from the top.
        Assert.Equal(new Point((1366 - pw.Width) / 2, 200 + pw.Height), pw.Location);
        Size size = pw.Size;

        // These values reach past the 1366 by 768 screen. The score tile is created after they are
        // written, so it reads them in its constructor, and pw reads its section again through
        // SetFormat.
        Class_Function.WriteIni("代表队", "left2", "1500");
        Class_Function.WriteIni("代表队", "top2", "-5");
        Class_Function.WriteIni("代表队", "width", "2000");
        Class_Function.WriteIni("代表队", "height", "100");
        Class_Function.WriteIni("选择按钮", "top1", "900");
        Class_Function.WriteIni("选择按钮", "height", "800");
        Control_Score score = new Control_Score(Fresh.Row("select * from 代表队信息 where 名称='3号代表队'"), 2);
        pw.SetFormat();

        // Left 1500 with width 2000 becomes X 342 and width 1024, ending at 1366, and top -5
        // becomes 0. Top 900 with height 800 becomes Y 192 and height 576, ending at 768, while pw
        // keeps its width and centring.
        Assert.Equal(new Rectangle(342, 0, 1024, 100), score.Bounds);
        Assert.Equal(new Rectangle((1366 - size.Width) / 2, 192, size.Width, 576), pw.Bounds);
    }

    [Fact]
    public void LabelReadsTheFallbackSectionAndKeepsItsAlignment()
    {
        Control_Biaoqian label = new Control_Biaoqian();
        Form form = Fresh.Show(label);
        MyModule.Str_huanjiename = "必答题";
        MyModule.Str_childhuanjiename = "第一轮";
        // The left value comes from the section named from '规则' plus the round and sub-round
        // names. The top value comes from the plain '规则' section as 60, not 50.
        Class_Function.WriteIni("规则必答题第一轮", "left", "40");
        Class_Function.WriteIni("规则必答题第一轮", "top", "50");
        Class_Function.WriteIni("规则", "top", "60");

        label.SetFormat("规则");
        Assert.Equal(new Point(40, 60), label.Location);

        ((ToolStripMenuItem)label.ContextMenuStrip.Items["对齐ToolStripMenuItem"]).DropDownItems["右对齐ToolStripMenuItem"].PerformClick();
        // Resetting the alignment by hand and calling SetFormat again shows that the menu choice
        // is stored and reapplied.
        label.lab.TextAlign = ContentAlignment.TopLeft;
        label.SetFormat("规则");

        Assert.Equal(ContentAlignment.MiddleRight, label.lab.TextAlign);
        form.Dispose();
    }

    [Fact]
    public void EditModeDragsATileUntilTheMouseLeaves()
    {
        Control_Score score = new Control_Score(Fresh.Row("select * from 代表队信息 where 名称='1号代表队'"), 0);
        Form form = Fresh.Show(score);
        Point start = score.Location;

        // Outside edit mode, a press and a move leave the tile where it is.
        Fresh.Raise(score, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0));
        Fresh.Raise(score, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 30, 25, 0));
        Assert.Equal(start, score.Location);

        score.Bool_Edit = true;
        // In edit mode the tile moves by the pointer's travel: from (10,10) to (30,25) is 20
        // across and 15 down.
        Fresh.Raise(score, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0));
        Fresh.Raise(score, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 30, 25, 0));
        Assert.Equal(new Point(start.X + 20, start.Y + 15), score.Location);

        // After OnMouseLeave, a further move with the button held no longer drags.
        Fresh.Raise(score, "OnMouseLeave", EventArgs.Empty);
        Fresh.Raise(score, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 50, 50, 0));
        Assert.Equal(new Point(start.X + 20, start.Y + 15), score.Location);
        form.Dispose();
    }
}
