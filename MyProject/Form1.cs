/*
 * Builds the contest screen when constructed: window size from config, the shared pictures, one
 * score tile per team row, one round tile per round row, and a hidden rule label. Clicking a round
 * either sets the title directly or, when MyModule.bool_child is set, hides the rounds and loads
 * the sub-round tiles stored under MyModule.Str_huanjiename. The handlers take the round name,
 * rule and flags from MyModule's static fields, not from the event arguments. Escape returns to
 * the round tiles. Turning edit mode off writes every tile's bounds back to config.
 */
namespace MyProject
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using Mono.Data.Sqlite;

    /// <summary>
    /// The contest window: team score tiles, round tiles, the sub-round tiles of the chosen round
    /// and the rule label. Its own context menu switches edit mode and plays a video.
    /// </summary>
    public class Form1 : Form
    {
        /// <summary>
        /// This instance is used only for its queries; the state it shares is static.
        /// </summary>
        private MyModule MyMc = new MyModule();
        private List<Control_Score> scores = new List<Control_Score>();
        private List<Control_Pw> rounds = new List<Control_Pw>();
        /// <summary>
        /// Holds the sub-round tiles of the open round. ShowRounds removes, disposes and clears
        /// them.
        /// </summary>
        private List<BasicControl> childs = new List<BasicControl>();
        private Control_Biaoqian lab_guize;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem 编辑模式ToolStripMenuItem;
        private ToolStripMenuItem 播放视频ToolStripMenuItem;

        public Form1()
        {
            this.InitializeComponent();
            // With nothing stored, the size is 1366 by 768. It is set before the rule label is
            // placed at Height - 150, which gives y = 618 for a height of 768.
            MyModule.size = new Size(Class_Function.ReadIniInt("分辨率", "x", "1366"), Class_Function.ReadIniInt("分辨率", "y", "768"));
            base.Size = MyModule.size;
            // The shared pictures are loaded before any tile is built.
            this.ShowMode();
            DataTable dt = this.MyMc.getDataTable("select * from 代表队信息");
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Each tile gets its row index i along with the row.
                this.scores.Add(new Control_Score(dt.Rows[i], i));
            }
            dt = this.MyMc.getDataTable("select * from 环节设置");
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Control_Pw pw = new Control_Pw(dt.Rows[i], i);
                // Only the round tiles get a click handler here. The score tiles get none.
                pw.UserControlBtnClicked += new Control_Pw.BtnClickHandle(this.Pw_UserControlBtnClicked);
                this.rounds.Add(pw);
            }
            this.lab_guize = new Control_Biaoqian();
            this.lab_guize.Visible = false;
            this.lab_guize.Location = new Point(20, MyModule.size.Height - 150);
            base.Controls.AddRange(this.scores.ToArray());
            base.Controls.AddRange(this.rounds.ToArray());
            base.Controls.Add(this.lab_guize);
            // bool_isload is raised only after every control has been added.
            MyModule.bool_isload = true;
        }

        /// <summary>
        /// Show mode: the shared pictures come from the picture store under the controls' ids.
        /// </summary>
        private void ShowMode()
        {
            // bool_start true marks show mode. Entering edit mode clears it.
            MyModule.bool_start = true;
            // GetPhoto gives null for a missing file, so any of these pictures can be null.
            MyModule.Img_choose = Class_Function.GetPhoto("3", "背景图片");
            MyModule.Img_guize = Class_Function.GetPhoto("4", "背景图片");
            MyModule.Img_timu = Class_Function.GetPhoto("6", "背景图片");
            MyModule.Img_daan = Class_Function.GetPhoto("7", "背景图片");
            MyModule.Img_tihao = Class_Function.GetPhoto("8", "背景图片");
            MyModule.Img_time = Class_Function.GetPhoto("9", "背景图片");
            MyModule.Img_childchoose = Class_Function.GetPhoto("10", "背景图片");
            MyModule.Img_tishi = Class_Function.GetPhoto("11", "背景图片");
            MyModule.Img_score = Class_Function.GetPhoto("12", "背景图片");
            MyModule.Img_choutiback = Class_Function.GetPhoto("13", "背景图片");
        }

        private void Pw_UserControlBtnClicked(object sender, EventArgs e)
        {
            // The rule label is updated first, so it changes in both branches.
            this.ShowRule();
            if (!MyModule.bool_child)
            {
                this.ShowTitle();
                return;
            }
            this.Text = MyModule.Str_huanjiename;
            // Clears the previous round's sub-round tiles and hides the round tiles before new
            // ones are loaded.
            this.ShowRounds(false);
            // The round name is passed as a parameter, so its text never becomes part of the SQL.
            DataTable dt = this.MyMc.getDataTable("select * from 系统设置 where 环节名称=@name", new SqliteParameter("@name", MyModule.Str_huanjiename));
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                BasicControl child = new BasicControl(dt.Rows[i], i);
                child.UserControlBtnClicked += new BasicControl.BtnClickHandle(this.Child_UserControlBtnClicked);
                this.childs.Add(child);
            }
            base.Controls.AddRange(this.childs.ToArray());
        }

        private void Child_UserControlBtnClicked(object sender, EventArgs e)
        {
            this.ShowRule();
            this.ShowTitle();
        }

        private void ShowRule()
        {
            this.lab_guize.Visible = MyModule.bool_guize;
            if (MyModule.bool_guize)
            {
                this.lab_guize.Str_name = MyModule.str_guize;
                this.lab_guize.SetFormat("规则");
            }
        }

        private void ShowTitle()
        {
            // For round "A", sub-round "B" and dou_fz 10, the title is "A B 10分". The number is
            // formatted with the current culture.
            this.Text = MyModule.Str_huanjiename + " " + MyModule.Str_childhuanjiename + " " + MyModule.dou_fz + "分";
        }

        /// <summary>
        /// The round tiles, or (false) none: the sub-round tiles are removed either way.
        /// </summary>
        private void ShowRounds(bool bool_show)
        {
            foreach (BasicControl child in this.childs)
            {
                base.Controls.Remove(child);
                // Removing a tile from Controls doesn't free it, so it is disposed here.
                child.Dispose();
            }
            this.childs.Clear();
            foreach (Control_Pw pw in this.rounds)
            {
                pw.Visible = bool_show;
            }
        }

        private void Form1_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape does nothing in edit mode. KeyPreview, set in InitializeComponent, lets the
            // form see keys before the focused tile does.
            if (e.KeyCode == Keys.Escape && !this.编辑模式ToolStripMenuItem.Checked)
            {
                this.ShowRounds(true);
                this.lab_guize.Visible = false;
            }
        }

        /// <summary>
        /// On, the tiles and the label can be dragged and restyled. Off, their bounds are stored
        /// under the keys their SetFormat reads, so the layout is kept after a restart.
        /// </summary>
        private void 编辑模式ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // CheckOnClick has already flipped Checked when Click runs, so true here means edit
            // mode has just been turned on.
            bool bool_edit = this.编辑模式ToolStripMenuItem.Checked;
            if (bool_edit)
            {
                MyModule.bool_start = false;
                // The label is shown while editing even when there is no rule, so it can be
                // dragged into place.
                this.lab_guize.Visible = true;
            }
            else
            {
                foreach (Control_Pw pw in this.rounds)
                {
                    // Each tile writes left and top under its own tag. For example, tag "2" writes
                    // left2 and top2. The width and height keys are shared by the section, so the
                    // last tile saved sets them.
                    SaveBounds("选择按钮", pw.Tag.ToString(), pw);
                }
                foreach (BasicControl child in this.childs)
                {
                    // Including the round name in the section keeps each round's sub-round layout
                    // separate.
                    SaveBounds(MyModule.Str_huanjiename + "二级选择按钮", child.Tag.ToString(), child);
                }
                foreach (Control_Score score in this.scores)
                {
                    SaveBounds("代表队", score.Tag.ToString(), score);
                }
                // The label uses its tag as the section and an empty suffix, so its keys are plain
                // left, top, width and height.
                SaveBounds(this.lab_guize.Tag.ToString(), "", this.lab_guize);
                this.lab_guize.Visible = MyModule.bool_guize;
                // ShowMode sets bool_start again and reloads the shared pictures, picking up any
                // changed during editing.
                this.ShowMode();
            }
            foreach (Control_Pw pw in this.rounds)
            {
                pw.Bool_Edit = bool_edit;
                pw.SetFormat();
            }
            foreach (BasicControl child in this.childs)
            {
                child.Bool_Edit = bool_edit;
                child.重命名ToolStripMenuItem.Visible = bool_edit;
                child.SetFormat();
            }
            foreach (Control_Score score in this.scores)
            {
                score.Bool_Edit = bool_edit;
                score.SetFormat();
            }
            this.lab_guize.Bool_Edit = bool_edit;
            this.lab_guize.SetFormat("规则");
        }

        private static void SaveBounds(string section, string xuhao, Control control)
        {
            Class_Function.WriteIni(section, "left" + xuhao, control.Left.ToString());
            Class_Function.WriteIni(section, "top" + xuhao, control.Top.ToString());
            // Width and height have no suffix, unlike left and top.
            Class_Function.WriteIni(section, "width", control.Width.ToString());
            Class_Function.WriteIni(section, "height", control.Height.ToString());
        }

        private void 播放视频ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                FormVideo video = new FormVideo();
                // Ini receives the chosen file before the window is shown.
                video.Ini(dialog.FileName);
                video.Show();
            }
        }

        private void InitializeComponent()
        {
            this.contextMenuStrip1 = new ContextMenuStrip();
            this.编辑模式ToolStripMenuItem = new ToolStripMenuItem();
            this.播放视频ToolStripMenuItem = new ToolStripMenuItem();
            this.contextMenuStrip1.SuspendLayout();
            base.SuspendLayout();
            this.编辑模式ToolStripMenuItem.CheckOnClick = true;
            this.编辑模式ToolStripMenuItem.Name = "编辑模式ToolStripMenuItem";
            this.编辑模式ToolStripMenuItem.Text = "编辑模式";
            this.编辑模式ToolStripMenuItem.Click += new EventHandler(this.编辑模式ToolStripMenuItem_Click);
            this.播放视频ToolStripMenuItem.Name = "播放视频ToolStripMenuItem";
            this.播放视频ToolStripMenuItem.Text = "播放视频";
            this.播放视频ToolStripMenuItem.Click += new EventHandler(this.播放视频ToolStripMenuItem_Click);
            this.contextMenuStrip1.Items.AddRange(new ToolStripItem[] { this.编辑模式ToolStripMenuItem, this.播放视频ToolStripMenuItem });
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            base.ContextMenuStrip = this.contextMenuStrip1;
            base.KeyPreview = true;
            base.Name = "Form1";
            base.StartPosition = FormStartPosition.Manual;
            this.Text = "Form1";
            base.KeyDown += new KeyEventHandler(this.Form1_KeyDown);
            this.contextMenuStrip1.ResumeLayout(false);
            base.ResumeLayout(false);
        }
    }
}
