/*
 * A user control that shows one team's name, its score and an answer label, placed and styled from
 * INI settings. Both constructors build the designer layout and then call SetFormat. SetFormat
 * reads a saved position and a shared size, clamps them against a stored resolution, and applies
 * the name font, color and background. Clicking the name adds MyModule.dou_fz to the team's row in
 * 代表队信息 and to the score label, and clicking the score subtracts it. Bool_Edit attaches the mouse
 * handlers of a Class_Move so the control can be dragged.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace MyProject
{
    public partial class Control_Score : UserControl
    {
        private string _str_name;
        private double _str_score;
        private string _str_answer;
        /// <summary>
        /// Row id from the data source, used in the WHERE clause of both score updates.
        /// </summary>
        public int ID;
        /// <summary>
        /// Index given to the row constructor; it is appended to the INI keys left/top and copied
        /// into Tag.
        /// </summary>
        public int xuhao;
        public string str_biaoshi;
        private bool _bool_Edit = false;
        private Class_Move move;
        /// <summary>
        /// ParentForm is only known once the control is loaded into a form, so the mover is built
        /// here; Bool_Edit creates it itself if it is set before Load.
        /// </summary>
        private void Control_Score_Load(object sender, EventArgs e)
        {
            move = new Class_Move(ParentForm);
        }
        private MyModule MyMc = new MyModule();
        public Control_Score()
        {
            // Styles are set before InitializeComponent, so every child is created on a
            // double-buffered, user-painted surface.
            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            DoubleBuffered = true;
            UpdateStyles();
            InitializeComponent();
            // Goes through the property so Lb_Name shows the text too; xuhao is still 0 here, so
            // SetFormat reads left0/top0.
            Str_name = "1号代表队";
            SetFormat();
        }
        public Control_Score(DataRow row, int int_xuhao)
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            DoubleBuffered = true;
            UpdateStyles();
            InitializeComponent();
            // int.Parse below throws if id is empty or not numeric, and nothing in this
            // constructor catches it.
            str_biaoshi = row["答题器编号"].ToString();
            Str_name = row["名称"].ToString();
            ID = int.Parse(row["id"].ToString());
            // Written straight to the label, bypassing Str_Score, so _str_score stays 0 and a
            // stored 0 appears as "0", not blank.
            tb_score.Text = row["得分"].ToString();
            // Must be set before SetFormat, which uses xuhao for the INI keys and the default
            // left.
            xuhao = int_xuhao;
            SetFormat();
        }
        public void SetFormat()
        {
            try
            {
                // With no saved value, controls line up in a row: Width 134 and xuhao 2 give a
                // left of 268.
                int int_left = Class_Function.ReadIniInt("代表队", "left" + xuhao, (Width * xuhao).ToString());
                int int_top = Class_Function.ReadIniInt("代表队", "top" + xuhao, "0");


                // Width and height have no xuhao suffix, so every team shares one size.
                int int_width = Class_Function.ReadIniInt("代表队", "width", Width.ToString());
                int int_height = Class_Function.ReadIniInt("代表队", "height", Height.ToString());


                int int_x = Class_Function.ReadIniInt("分辨率", "x", "1366");
                int int_y = Class_Function.ReadIniInt("分辨率", "y", "768");

                // A size at or past the resolution is cut to 75%: width 1366 against x 1366 gives
                // Convert.ToInt32(1024.5) = 1024, since it rounds half to even.
                if (int_width >= int_x)
                {
                    int_width = Convert.ToInt32(int_x * 0.75);
                }
                if (int_height >= int_y)
                {
                    int_height = Convert.ToInt32(int_y * 0.75);
                }

                // A left past the screen is pulled back so the right edge meets x, and a negative
                // result is then raised to 0.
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
                // Same INI keys the context-menu handlers write, so a chosen font or color applies
                // to all teams on the next SetFormat.
                Lb_Name.ForeColor = Class_Function.ReadIniColor("代表队", "颜色", "Black");
                Lb_Name.Font = Class_Function.ReadIniFont("代表队", "字体", "微软雅黑, 14pt, style=Bold");
                Tag = xuhao.ToString();
                // Once started, the shared image in MyModule is reused; otherwise the picture is
                // loaded from the "12" setting.
                if (MyModule.bool_start && MyModule.Img_score != null)
                {
                    panel2.BackgroundImage = MyModule.Img_score;
                }
                else
                {
                    Class_Function.SetPhoto(panel2, "12", "背景图片");
                }

            }
            catch (Exception ex)
            {
                // Any failure only shows a message, and bounds or styles already applied stay in
                // place.
                MessageBox.Show(ex.Message, "提示！");
            }
        }
        [DefaultValue("1号评委")]
        [Category("附加数据")]
        [Description("评委姓名")]
        public string Str_name
        {
            set
            {
                _str_name = value;
                Lb_Name.Text = value;
            }
            get { return _str_name; }
        }
        private bool _showanswer;
        [Description("评委打分")]
        [Category("分数")]
        [DefaultValue(true)]
        public double Str_Score
        {
            set
            {
                _str_score = value;
                // A score of 0 shows as a blank label.
                if (value != 0)
                {
                    tb_score.Text = value.ToString();
                }
                else
                {
                    tb_score.Text = "";
                }
            }
            get { return _str_score; }
        }
        [DefaultValue("A")]
        [Description("选手答案")]
        [Category("答案")]
        public string Str_Answer
        {
            set
            {
                _str_answer = value;

            }
            get { return _str_answer; }
        }

        /// <summary>
        /// Setting false clears both the label and the stored answer, so a later true shows blank
        /// until Str_Answer is set again.
        /// </summary>
        public bool ShowAnswer
        {
            set
            {
                _showanswer = value;
                if (value == true)
                {
                    if (!string.IsNullOrEmpty(_str_answer))
                    {
                        lab_answer.Text = _str_answer;
                    }
                    else
                    {
                        lab_answer.Text = "";
                    }
                }
                else
                {
                    lab_answer.Text = "";
                    lab_answer.BackColor = Color.White;
                    _str_answer = "";

                }
            }
        }
        [Description("是否可编辑")]
        [Category("附加数据")]
        [DefaultValue(false)]
        public bool Bool_Edit
        {
            set
            {
                if (move == null)
                {
                    move = new Class_Move(ParentForm);
                }
                // Handlers are changed only on a real transition, so setting the same value twice
                // never subscribes twice; removal with new delegates works because delegates
                // compare by target and method.
                if (value == true && _bool_Edit == false)
                {
                    BackColor = Color.Red;
                    BorderStyle = BorderStyle.FixedSingle;
                    MouseDown += new MouseEventHandler(move.MyMouseDown);
                    MouseLeave += new EventHandler(move.MyMouseLeave);
                    MouseMove += new MouseEventHandler(move.MyMouseMove);
                }
                if (value == false && _bool_Edit == true)
                {
                    BackColor = System.Drawing.Color.Transparent;
                    BorderStyle = BorderStyle.None;
                    MouseDown -= new MouseEventHandler(move.MyMouseDown);
                    MouseLeave -= new EventHandler(move.MyMouseLeave);
                    MouseMove -= new MouseEventHandler(move.MyMouseMove);
                }
                _bool_Edit = value;
            }
            get { return _bool_Edit; }
        }


        /// <summary>
        /// The menu handlers store the choice under the 代表队 keys that SetFormat reads.
        /// </summary>
        private void 设置姓名字体ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Class_Function.SetFont("代表队", "字体", Lb_Name);
        }

        private void 设置姓名颜色ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Class_Function.SetColor("代表队", "颜色", Lb_Name);
        }

        private void 更换姓名底图ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Class_Function.ChangePhoto(panel2, "12", "背景图片");
        }
        public void Lb_Name_Click(object sender, EventArgs e)
        {
            // ifnull makes an empty stored score count as 0 before dou_fz is added.
            string str_sql = " update 代表队信息 set  得分=ifnull(得分,0)+" + MyModule.dou_fz + " where id =" + ID;
            MyMc.getsqlcom(str_sql);
            // The database and the label are each changed by the same amount. The label is not
            // re-read, so it only matches the database if both started equal.
            // An empty label is a zero score, as Str_Score and a missing stored score show it.
            tb_score.Text = (MyModule.dou_fz + (tb_score.Text == "" ? 0 : double.Parse(tb_score.Text))).ToString();
            if (MyModule.bool_yingyue)
            {
                // A new player is made for every click, so quick clicks can overlap sounds.
                WMPLib.WindowsMediaPlayer PClass = new WMPLib.WindowsMediaPlayerClass();
                PClass.URL = System.Windows.Forms.Application.StartupPath + "\\加分.wav";
                PClass.controls.play();
            }
        }
        public void tb_score_Click(object sender, EventArgs e)
        {
            // Mirror of Lb_Name_Click: the same amount is subtracted in the database and on the
            // label.
            string str_sql = " update 代表队信息 set  得分=ifnull(得分,0)-" + MyModule.dou_fz + " where id =" + ID;
            MyMc.getsqlcom(str_sql);
            tb_score.Text = ((tb_score.Text == "" ? 0 : double.Parse(tb_score.Text)) - MyModule.dou_fz).ToString();
            if (MyModule.bool_yingyue)
            {
                WMPLib.WindowsMediaPlayer PClass = new WMPLib.WindowsMediaPlayerClass();
                PClass.URL = System.Windows.Forms.Application.StartupPath + "\\减分.wav";
                PClass.controls.play();
            }
        }
    }
}
