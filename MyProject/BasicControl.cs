/*
 * A selectable tile that shows a name from a settings row and positions itself from stored ini
 * values. When clicked, it loads that row's answering options into shared MyModule fields and
 * raises UserControlBtnClicked. The row constructor picks the display name, keeps the id and 环节名称,
 * then calls SetFormat; the appearance menu items rerun SetFormat after changing stored settings.
 * Renaming swaps the label for a text box and OK button until a non-empty name is saved back to
 * 系统设置. While Bool_Edit is true, Class_Move mouse handlers drag the tile and clicks do nothing.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.Windows.Forms.Design;
namespace MyProject
{
    public partial class BasicControl : UserControl
    {
        /// <summary>
        /// Same signature as EventHandler; the event is raised only at the end of
        /// BasicControl_Click, after the shared settings are loaded.
        /// </summary>
        public delegate void BtnClickHandle(object sender, EventArgs e);////定义新的委托类型BtnClickHandle
        public event BtnClickHandle UserControlBtnClicked;////直接把事件也当委托完成
        /// <summary>
        /// Per-instance helper used for the select in BasicControl_Click and the update in
        /// button1_Click.
        /// </summary>
        MyModule MyMc = new MyModule();

        public BasicControl()
        {
            InitializeComponent();
        }

        private string _str_name;//评委姓名
        public int ID = 0;//评委ID
        /// <summary>
        /// Position index; it picks the per-tile left/top keys and the default top offset in
        /// SetFormat, and is copied into Tag.
        /// </summary>
        public int xuhao = 0;//评委编号
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="row">数据行</param>
        /// <param name="int_xuhao">编号</param>
        public BasicControl(DataRow row, int int_xuhao)
        {
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            this.DoubleBuffered = true;
            this.UpdateStyles();
            InitializeComponent();

            // A non-empty 别名 wins over 名称; a DBNull alias gives an empty string and also falls
            // back.
            if (!string.IsNullOrEmpty(row["别名"].ToString()))
            {
                Str_name = row["别名"].ToString();
            }
            else
            {
                Str_name = row["名称"].ToString();
            }

            // int.Parse sits outside any try, so a non-numeric id throws out of the constructor.
            ID = int.Parse(row["id"].ToString());
            // Must be set before SetFormat, which builds every ini section name from it.
            str_huanjiename = row["环节名称"].ToString();
            xuhao = int_xuhao;
            SetFormat();
        }

        public void SetFormat()
        {
            try
            {
                // Background choice: the shared Img_childchoose while bool_start is set and the
                // image exists; otherwise whatever SetPhoto applies under key "10"; if that
                // returns false, the stored 背景颜色 with "White" passed as the fallback.
                if (MyModule.bool_start && MyModule.Img_childchoose != null)
                {
                    panel2.BackgroundImage = MyModule.Img_childchoose;
                }
                else if (!Class_Function.SetPhoto(panel2, "10", "背景图片"))
                {
                    panel2.BackColor = Class_Function.ReadIniColor(str_huanjiename + "二级选择按钮", "背景颜色", "White");
                }
                else
                {
                    panel2.BackColor = Color.Transparent;
                }

                // Layout defaults center the tile horizontally in MyModule.size and stack tiles
                // downward by index: with size width 1366, Width 264, Height 87 and xuhao 2 they
                // are left 551 and top 374.
                Size size = MyModule.size;
                Tag = xuhao.ToString();
                int int_left = Class_Function.ReadIniInt(str_huanjiename + "二级选择按钮", "left" + xuhao, ((size.Width - Width) / 2).ToString());
                int int_top = Class_Function.ReadIniInt(str_huanjiename + "二级选择按钮", "top" + xuhao, (200 + Height * xuhao).ToString());
                int int_width = Class_Function.ReadIniInt(str_huanjiename + "二级选择按钮", "width", Width.ToString());
                int int_height = Class_Function.ReadIniInt(str_huanjiename + "二级选择按钮", "height", Height.ToString());
                int int_x = Class_Function.ReadIniInt("分辨率", "x", "1366");
                int int_y = Class_Function.ReadIniInt("分辨率", "y", "768");
                // A size at or above the screen bound drops to 75% of it: width 1400 on 1366
                // becomes Convert.ToInt32(1024.5), which rounds to even, 1024; height falls to
                // 576.
                if (int_width >= int_x)
                {
                    int_width = Convert.ToInt32(int_x * 0.75);
                }
                if (int_height >= int_y)
                {
                    int_height = Convert.ToInt32(int_y * 0.75);
                }
                // A left beyond the screen moves the tile flush to the right edge (left 1500,
                // width 264 gives 1102), and negatives become 0; top is handled the same way.
                if (int_left > int_x)
                {
                    int_left = int_x - int_width;
                }
                if (int_left < 0)
                {
                    int_left = 0;
                }
                if (int_top > int_y)
                {
                    int_top = int_y - int_height;
                }
                if (int_top < 0)
                {
                    int_top = 0;
                }
                SetBounds(int_left, int_top, int_width, int_height);
                Lb_Name.ForeColor = Class_Function.ReadIniColor(str_huanjiename + "二级选择按钮", "颜色", "Black");
                Lb_Name.Font = Class_Function.ReadIniFont(str_huanjiename + "二级选择按钮", "字体", "微软雅黑, 14pt, style=Bold");
            }
            catch (Exception ex)
            {
                // A failure skips the remaining steps and only shows a message; anything already
                // applied stays.
                MessageBox.Show(ex.Message, "提示！");
            }
        }


        /// <summary>
        /// 评委姓名
        /// </summary>
        [Category("附加数据"), DefaultValue("1号评委"), Description("评委姓名")]
        public string Str_name
        {
            get { return _str_name; }
            // The label follows every assignment, so Lb_Name must already exist; the row
            // constructor sets this only after InitializeComponent.
            set
            {
                _str_name = value;
                Lb_Name.Text = value;
            }
        }

        private bool _bool_Edit = false;
        [Category("附加数据"), DefaultValue(false), Description("是否可编辑")]
        public bool  Bool_Edit
        {
            get { return _bool_Edit; }
            set 
            {
                // Class_Move is created once, from the ParentForm at the first assignment, and
                // reused afterwards.
                if (move == null)
                {
                    move = new Class_Move(ParentForm);
                }
                // Handlers change only on a real change of state, so setting the same value twice
                // never subscribes them twice.
                if (value && !_bool_Edit)
                {
                    BorderStyle = BorderStyle.FixedSingle;
                    MouseDown += move.MyMouseDown;
                    MouseLeave += move.MyMouseLeave;
                    MouseMove += move.MyMouseMove;
                }
                if (!value && _bool_Edit)
                {
                    BorderStyle = BorderStyle.None;
                    MouseDown -= move.MyMouseDown;
                    MouseLeave -= move.MyMouseLeave;
                    MouseMove -= move.MyMouseMove;
                }
                _bool_Edit = value; 
            }
        }

        private Class_Move move = null;
        private string str_huanjiename;
        /// <summary>
        /// 设置字体
        /// </summary>
        private void 设置姓名字体ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Class_Function.SetFont(str_huanjiename + "二级选择按钮", "字体", Lb_Name);
        }

        private void 设置姓名颜色ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Class_Function.SetColor(str_huanjiename + "二级选择按钮", "颜色", Lb_Name);
        }

        private void 设置背景颜色ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only when SetColor returns true is the image cleared and SetFormat rerun, so the new
            // stored color replaces any image.
            if (Class_Function.SetColor(str_huanjiename + "二级选择按钮", "背景颜色", panel2))
            {
                Class_Function.SetNullImage(panel2, "10", "背景图片", false);
                SetFormat();
            }
        }

        private void 设置背景透明ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Stores Color.Transparent in invariant form under the key SetFormat reads, then
            // clears the image and reapplies.
            Class_Function.WriteIni(str_huanjiename + "二级选择按钮", "背景颜色", new ColorConverter().ConvertToInvariantString(Color.Transparent));
            Class_Function.SetNullImage(panel2, "10", "背景图片", false);
            SetFormat();
        }

        private void 重置底图ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Class_Function.SetNullImage(panel2, "10", "背景图片", false);
            SetFormat();
        }

        private void 更换姓名底图ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // On success the panel turns transparent so the new image shows; SetFormat is not
            // rerun here.
            if (Class_Function.ChangePhoto(panel2, "10", "背景图片"))
            {
                panel2.BackColor = Color.Transparent;
            }
        }


        /// <summary>
        /// 按钮重命名功能
        /// </summary>
        public void 重命名ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Shows the text box and OK button in place of the label, prefilled with the current
            // name; button1_Click reverses this.
            button1.Visible = true;
            tb_name.Visible = true;
            Lb_Name.Visible = false;
            tb_name.Text = Str_name;
            tb_name.Focus();
        }

        //保存重命名
        private void button1_Click(object sender, EventArgs e)
        {
            // Also runs on tb_name.Leave and on Return in tb_name_KeyDown; whitespace-only input
            // returns early and keeps edit mode open.
            string temp_text = tb_name.Text.Trim();
            if (string.IsNullOrEmpty(temp_text))
            {
                return;
            }
            tb_name.Visible = false;
            button1.Visible = false;
            Lb_Name.Visible = true;
            Str_name = temp_text;
            // Single quotes are doubled before the name is spliced into the statement; only 名称 is
            // updated, not 别名.
            MyMc.getsqlcom("update 系统设置 set 名称='" + temp_text.Replace("'", "''") + "' where id=" + ID);
        }

        private void tb_name_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.button1_Click(sender, e);
            }
        }

        /// <summary>
        /// 自定义用户完成点击功能
        /// </summary>
        public void BasicControl_Click(object sender, EventArgs e)
        {
            // In edit mode a click belongs to dragging, so nothing is loaded or raised.
            if (Bool_Edit)
            {
                return;
            }

            // Rereads the row so settings saved since construction apply; no row means no event.
            DataTable dt = MyMc.getDataTable("select * from 系统设置 where id=" + ID);
            if (dt.Rows.Count <= 0)
            {
                return;
            }
            DataRow row = dt.Rows[0];
            MyModule.Str_childhuanjiename = row["名称"].ToString();
            // double.Parse and bool.Parse throw on empty or unexpected text, such as a 是否随机 value
            // other than True or False.
            MyModule.dou_fz = double.Parse(row["分值"].ToString());
            MyModule.bool_rand = bool.Parse(row["是否随机"].ToString());
            MyModule.bool_choose = bool.Parse(row["是否显示答题卡"].ToString());
            MyModule.bool_time = bool.Parse(row["是否倒计时"].ToString());
            MyModule.bool_chou = bool.Parse(row["抽题"].ToString());
            // Time settings load only for countdown rounds; empty 时间 gives 30 and empty 计时模式 gives
            // mode 1, otherwise earlier values stay.
            if (MyModule.bool_time)
            {
                if (!string.IsNullOrEmpty(row["时间"].ToString()))
                {
                    MyModule.int_time = int.Parse(row["时间"].ToString());
                }
                else
                {
                    MyModule.int_time = 30;
                }
                if (!string.IsNullOrEmpty(row["计时模式"].ToString()))
                {
                    MyModule.int_timestyle = int.Parse(row["计时模式"].ToString());
                }
                else
                {
                    MyModule.int_timestyle = 1;
                }
            }
          
            // sender passes through, so a click on Lb_Name reaches subscribers with the label as
            // sender.
            if (UserControlBtnClicked != null)
            {
                UserControlBtnClicked(sender, new EventArgs());
            }
        }

        private void BasicControl_Enter(object sender, EventArgs e)
        {
            // The border marks focus only while MyModule.bool_start is set.
            if(MyModule.bool_start)
            {
                this.BorderStyle = BorderStyle.FixedSingle;
            }
        }

        private void BasicControl_Leave(object sender, EventArgs e)
        {
            if (MyModule.bool_start)
            {
                this.BorderStyle = BorderStyle.None;
            }
        }

        private void BasicControl_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Return takes the click path, but only once MyModule.bool_isload is set.
            if (e.KeyChar == '\r' && MyModule.bool_isload)
            {
                BasicControl_Click(sender, e);
            }
        }
    }
}
