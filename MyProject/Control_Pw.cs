/*
 * A user control that shows one name over a background panel and is placed and styled from saved
 * settings selected by its xuhao index. The DataRow constructor takes the 别名 text and id and then
 * calls SetFormat, which picks the background, computes bounds clamped to the stored resolution,
 * and applies the label font and colour. Clicking it, or pressing Enter when MyModule.bool_isload
 * is set, reads the 环节设置 row for ID into MyModule's static fields and raises
 * UserControlBtnClicked, unless Bool_Edit is on. Bool_Edit hooks a Class_Move's mouse handlers so
 * the control can be dragged. Renaming swaps the label for a text box and an OK button, and
 * committing writes the name back through MyMc.
 */
namespace MyProject
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    public class Control_Pw : UserControl
    {
        /// <summary>
        /// Backing field for Str_name; write through the property so Lb_Name stays in step.
        /// </summary>
        private string _str_name;
        /// <summary>
        /// Parsed from the row's id column and put into the where clause of both the rename update
        /// and the click lookup.
        /// </summary>
        public int ID;
        /// <summary>
        /// Index of this control: SetFormat uses it as the suffix of the left/top setting keys, as
        /// the Tag text, and to stagger the default top.
        /// </summary>
        public int xuhao;
        private bool _bool_Edit;
        /// <summary>
        /// Created on the first Bool_Edit assignment with whatever ParentForm is at that moment,
        /// and kept from then on.
        /// </summary>
        private Class_Move move;
        private IContainer components;
        public Label Lb_Name;
        private MyModule MyMc = new MyModule();
        private ToolStripMenuItem 设置姓名字体ToolStripMenuItem;
        private ToolStripMenuItem 设置姓名颜色ToolStripMenuItem;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem 更换姓名底图ToolStripMenuItem;
        public Panel panel2;
        public TextBox tb_name;
        private Button button1;
        public ToolStripMenuItem 重命名ToolStripMenuItem;
        private ToolStripMenuItem 重置底图ToolStripMenuItem;
        private ToolStripMenuItem 设置背景颜色ToolStripMenuItem;
        private ToolStripMenuItem 设置背景透明ToolStripMenuItem;

        public Control_Pw()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The styles are set before InitializeComponent, and Str_name only after it, because its
        /// setter writes to Lb_Name. int.Parse throws if id is not integer text. SetFormat comes
        /// last because it reads xuhao and the designer size.
        /// </summary>
        public Control_Pw(DataRow row, int int_xuhao)
        {
            this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            this.DoubleBuffered = true;
            base.UpdateStyles();
            this.InitializeComponent();
            this.Str_name = row["别名"].ToString();
            this.ID = int.Parse(row["id"].ToString());
            this.xuhao = int_xuhao;
            this.SetFormat();
        }

        /// <summary>
        /// Also runs on tb_name Leave and on Enter in tb_name. Blank or whitespace input keeps the
        /// edit box open and saves nothing. Single quotes are doubled so the name stays inside the
        /// SQL literal, e.g. O'Neil becomes O''Neil.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            string text = this.tb_name.Text.Trim();
            if (!string.IsNullOrEmpty(text))
            {
                this.tb_name.Visible = false;
                this.button1.Visible = false;
                this.Lb_Name.Visible = true;
                this.Str_name = text;
                this.MyMc.getsqlcom("update 环节设置 set 别名='" + text.Replace("'", "''") + "' where id=" + this.ID);
            }
        }

        /// <summary>
        /// Wired to both this control's and Lb_Name's Click, because the label fills the panel and
        /// would otherwise take the clicks. Skipped in edit mode so that dragging does not trigger
        /// it.
        /// </summary>
        public void Control_Pw_Click(object sender, EventArgs e)
        {
            if (!this.Bool_Edit)
            {
                DataTable dt = this.MyMc.getDataTable("select * from 环节设置 where id=" + this.ID);
                // With no row for ID, nothing is loaded and no event is raised.
                if (dt.Rows.Count > 0)
                {
                    DataRow row = dt.Rows[0];
                    MyModule.Str_huanjiename = row["名称"].ToString();
                    // bool.Parse accepts only True/False text (any case), so a blank or other
                    // value in these columns throws here.
                    MyModule.bool_guize = bool.Parse(row["是否显示规则"].ToString());
                    MyModule.str_guize = row["规则"].ToString();
                    MyModule.bool_child = bool.Parse(row["子环节"].ToString());
                    // When 子环节 is false, the settings come from the 系统设置 row whose 环节名称 matches
                    // 名称. If there is no such row the method returns without raising the event,
                    // but the statics above have already been overwritten.
                    if (!MyModule.bool_child)
                    {
                        dt = this.MyMc.getDataTable("select * from 系统设置 where 环节名称='" + MyModule.Str_huanjiename.Replace("'", "''") + "'");
                        if (dt.Rows.Count <= 0)
                        {
                            return;
                        }
                        row = dt.Rows[0];
                        MyModule.Str_childhuanjiename = row["名称"].ToString();
                        MyModule.bool_rand = bool.Parse(row["是否随机"].ToString());
                        MyModule.bool_choose = bool.Parse(row["是否显示答题卡"].ToString());
                        MyModule.bool_time = bool.Parse(row["是否倒计时"].ToString());
                        MyModule.bool_chou = bool.Parse(row["抽题"].ToString());
                        MyModule.dou_fz = double.Parse(row["分值"].ToString());
                        // Time values are read only when 是否倒计时 is true, so otherwise int_time and
                        // int_timestyle keep their earlier values. A blank 时间 gives 30 and a blank
                        // 计时模式 gives 1.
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
                    }
                    // Raised only after every static field is filled, and it passes on the
                    // original sender.
                    if (this.UserControlBtnClicked != null)
                    {
                        this.UserControlBtnClicked(sender, new EventArgs());
                    }
                }
            }
        }

        /// <summary>
        /// Focus outline shows only while MyModule.bool_start is set. Leave removes it under the
        /// same condition.
        /// </summary>
        private void Control_Pw_Enter(object sender, EventArgs e)
        {
            if (MyModule.bool_start)
            {
                this.BorderStyle = BorderStyle.FixedSingle;
            }
        }

        /// <summary>
        /// Enter takes the same path as a click, but only once MyModule.bool_isload is set.
        /// </summary>
        private void Control_Pw_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar == '\r') && MyModule.bool_isload)
            {
                this.Control_Pw_Click(sender, e);
            }
        }

        private void Control_Pw_Leave(object sender, EventArgs e)
        {
            if (MyModule.bool_start)
            {
                this.BorderStyle = BorderStyle.None;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Handlers are attached only on a false-to-true change and removed only on true-to-false,
        /// so assigning the same value twice never subscribes twice. Removal with a new delegate
        /// works because delegates compare by target and method.
        /// </summary>
        [Category("附加数据"), DefaultValue(false), Description("是否可编辑")]
        public bool Bool_Edit
        {
            get
            {
                return this._bool_Edit;
            }
            set
            {
                if (this.move == null)
                {
                    this.move = new Class_Move(base.ParentForm);
                }
                if (value && !this._bool_Edit)
                {
                    this.BorderStyle = BorderStyle.FixedSingle;
                    this.MouseDown += new MouseEventHandler(this.move.MyMouseDown);
                    this.MouseLeave += new EventHandler(this.move.MyMouseLeave);
                    this.MouseMove += new MouseEventHandler(this.move.MyMouseMove);
                }
                if (!value && this._bool_Edit)
                {
                    this.BorderStyle = BorderStyle.None;
                    this.MouseDown -= new MouseEventHandler(this.move.MyMouseDown);
                    this.MouseLeave -= new EventHandler(this.move.MyMouseLeave);
                    this.MouseMove -= new MouseEventHandler(this.move.MyMouseMove);
                }
                this._bool_Edit = value;
            }
        }

        /// <summary>
        /// The setter updates the label only. The database is written solely by button1_Click.
        /// </summary>
        [Category("附加数据"), Description("评委姓名"), DefaultValue("1号评委")]
        public string Str_name
        {
            get
            {
                return this._str_name;
            }
            set
            {
                this._str_name = value;
                this.Lb_Name.Text = value;
            }
        }

        /// <summary>
        /// Raised by Control_Pw_Click after the MyModule fields are loaded.
        /// </summary>
        public event BtnClickHandle UserControlBtnClicked;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel2 = new System.Windows.Forms.Panel();
            this.tb_name = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.Lb_Name = new System.Windows.Forms.Label();
            this.设置姓名字体ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.设置姓名颜色ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.重置底图ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.更换姓名底图ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.设置背景颜色ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.重命名ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.设置背景透明ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panel2.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.BackgroundImage = global::MyProject.Properties.Resources.image1;
            this.panel2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panel2.Controls.Add(this.tb_name);
            this.panel2.Controls.Add(this.button1);
            this.panel2.Controls.Add(this.Lb_Name);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(12, 2);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(252, 67);
            this.panel2.TabIndex = 2;
            // 
            // tb_name
            // 
            this.tb_name.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tb_name.Font = new System.Drawing.Font("微软雅黑", 16.5F, System.Drawing.FontStyle.Bold);
            this.tb_name.Location = new System.Drawing.Point(0, 0);
            this.tb_name.Multiline = true;
            this.tb_name.Name = "tb_name";
            this.tb_name.Size = new System.Drawing.Size(213, 67);
            this.tb_name.TabIndex = 3;
            this.tb_name.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tb_name.Visible = false;
            this.tb_name.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tb_name_KeyDown);
            this.tb_name.Leave += new System.EventHandler(this.button1_Click);
            // 
            // button1
            // 
            this.button1.Dock = System.Windows.Forms.DockStyle.Right;
            this.button1.Location = new System.Drawing.Point(213, 0);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(39, 67);
            this.button1.TabIndex = 4;
            this.button1.Text = "OK";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Visible = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // Lb_Name
            // 
            this.Lb_Name.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Lb_Name.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold);
            this.Lb_Name.ForeColor = System.Drawing.Color.White;
            this.Lb_Name.Location = new System.Drawing.Point(0, 0);
            this.Lb_Name.Name = "Lb_Name";
            this.Lb_Name.Size = new System.Drawing.Size(252, 67);
            this.Lb_Name.TabIndex = 0;
            this.Lb_Name.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Lb_Name.Click += new System.EventHandler(this.Control_Pw_Click);
            // 
            // 设置姓名字体ToolStripMenuItem
            // 
            this.设置姓名字体ToolStripMenuItem.Name = "设置姓名字体ToolStripMenuItem";
            this.设置姓名字体ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.设置姓名字体ToolStripMenuItem.Text = "设置字体";
            this.设置姓名字体ToolStripMenuItem.Click += new System.EventHandler(this.设置姓名字体ToolStripMenuItem_Click);
            // 
            // 设置姓名颜色ToolStripMenuItem
            // 
            this.设置姓名颜色ToolStripMenuItem.Name = "设置姓名颜色ToolStripMenuItem";
            this.设置姓名颜色ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.设置姓名颜色ToolStripMenuItem.Text = "设置颜色";
            this.设置姓名颜色ToolStripMenuItem.Click += new System.EventHandler(this.设置姓名颜色ToolStripMenuItem_Click);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new ToolStripItem[] { this.更换姓名底图ToolStripMenuItem, this.重置底图ToolStripMenuItem, this.设置背景颜色ToolStripMenuItem, this.设置背景透明ToolStripMenuItem, this.重命名ToolStripMenuItem, this.设置姓名字体ToolStripMenuItem, this.设置姓名颜色ToolStripMenuItem });
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(153, 180);
            // 
            // 重置底图ToolStripMenuItem
            // 
            this.重置底图ToolStripMenuItem.Name = "重置底图ToolStripMenuItem";
            this.重置底图ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.重置底图ToolStripMenuItem.Text = "重置底图";
            this.重置底图ToolStripMenuItem.Click += new System.EventHandler(this.重置底图ToolStripMenuItem_Click);
            // 
            // 更换姓名底图ToolStripMenuItem
            // 
            this.更换姓名底图ToolStripMenuItem.Name = "更换姓名底图ToolStripMenuItem";
            this.更换姓名底图ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.更换姓名底图ToolStripMenuItem.Text = "更换底图";
            this.更换姓名底图ToolStripMenuItem.Click += new System.EventHandler(this.更换姓名底图ToolStripMenuItem_Click);
            // 
            // 设置背景颜色ToolStripMenuItem
            // 
            this.设置背景颜色ToolStripMenuItem.Name = "设置背景颜色ToolStripMenuItem";
            this.设置背景颜色ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.设置背景颜色ToolStripMenuItem.Text = "设置背景颜色";
            this.设置背景颜色ToolStripMenuItem.Click += new System.EventHandler(this.设置背景颜色ToolStripMenuItem_Click);
            // 
            // 重命名ToolStripMenuItem
            // 
            this.重命名ToolStripMenuItem.Name = "重命名ToolStripMenuItem";
            this.重命名ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.重命名ToolStripMenuItem.Text = "重命名";
            this.重命名ToolStripMenuItem.Click += new System.EventHandler(this.重命名ToolStripMenuItem_Click);
            // 
            // 设置背景透明ToolStripMenuItem
            // 
            this.设置背景透明ToolStripMenuItem.Name = "设置背景透明ToolStripMenuItem";
            this.设置背景透明ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.设置背景透明ToolStripMenuItem.Text = "设置背景透明";
            this.设置背景透明ToolStripMenuItem.Click += new System.EventHandler(this.设置背景透明ToolStripMenuItem_Click);
            // 
            // Control_Pw
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.ContextMenuStrip = this.contextMenuStrip1;
            this.Controls.Add(this.panel2);
            this.DoubleBuffered = true;
            this.Name = "Control_Pw";
            this.Padding = new System.Windows.Forms.Padding(12, 2, 12, 2);
            this.Size = new System.Drawing.Size(276, 71);
            this.Click += new System.EventHandler(this.Control_Pw_Click);
            this.Enter += new System.EventHandler(this.Control_Pw_Enter);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Control_Pw_KeyPress);
            this.Leave += new System.EventHandler(this.Control_Pw_Leave);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Prefills the box with the current name and focuses it, so that leaving the box later
        /// commits the edit through button1_Click.
        /// </summary>
        public void 重命名ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.button1.Visible = true;
            this.tb_name.Visible = true;
            this.Lb_Name.Visible = false;
            this.tb_name.Text = this.Str_name;
            this.tb_name.Focus();
        }

        /// <summary>
        /// Makes the panel transparent only when ChangePhoto reports success, so the new image is
        /// not covered by a colour.
        /// </summary>
        private void 更换姓名底图ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Class_Function.ChangePhoto(this.panel2, "3", "背景图片"))
            {
                this.panel2.BackColor = Color.Transparent;
            }
        }

        private void 重置底图ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Clears the stored image, then SetFormat picks the background again.
            Class_Function.SetNullImage(this.panel2, "3", "背景图片", false);
            this.SetFormat();
        }

        private void 设置背景透明ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Stores Color.Transparent as the background colour, so SetFormat's fallback colour
            // becomes transparent.
            Class_Function.WriteIni("选择按钮", "背景颜色", new ColorConverter().ConvertToInvariantString(Color.Transparent));
            Class_Function.SetNullImage(this.panel2, "3", "背景图片", false);
            this.SetFormat();
        }

        private void 设置背景颜色ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The image is cleared and the layout reapplied only if SetColor returns true.
            if (Class_Function.SetColor("选择按钮", "背景颜色", this.panel2))
            {
                Class_Function.SetNullImage(this.panel2, "3", "背景图片", false);
                this.SetFormat();
            }
        }

        private void 设置姓名字体ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Class_Function.SetFont("选择按钮", "字体", this.Lb_Name);
        }

        private void 设置姓名颜色ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Class_Function.SetColor("选择按钮", "颜色", this.Lb_Name);
        }

        /// <summary>
        /// Background order: MyModule.Img_choose when running and set, then the stored image from
        /// SetPhoto, then the stored colour with a default of White.
        /// </summary>
        public void SetFormat()
        {
            try
            {
                if (MyModule.bool_start && (MyModule.Img_choose != null))
                {
                    this.panel2.BackgroundImage = MyModule.Img_choose;
                }
                else if (!Class_Function.SetPhoto(this.panel2, "3", "背景图片"))
                {
                    this.panel2.BackColor = Class_Function.ReadIniColor("选择按钮", "背景颜色", "White");
                }
                else
                {
                    this.panel2.BackColor = Color.Transparent;
                }
                Size size = MyModule.size;
                this.Tag = this.xuhao.ToString();
                // The default x centres the control in MyModule.size. The default y is 200 +
                // Height × xuhao, e.g. a height of 71 and xuhao 2 give 342.
                int x = Class_Function.ReadIniInt("选择按钮", "left" + this.xuhao, ((size.Width - this.Width) / 2).ToString());
                int y = Class_Function.ReadIniInt("选择按钮", "top" + this.xuhao, (200 + this.Height * this.xuhao).ToString());
                int int_width = Class_Function.ReadIniInt("选择按钮", "width", this.Width.ToString());
                int int_height = Class_Function.ReadIniInt("选择按钮", "height", this.Height.ToString());
                int int_x = Class_Function.ReadIniInt("分辨率", "x", "1366");
                int int_y = Class_Function.ReadIniInt("分辨率", "y", "768");
                // An oversized width or height is cut to 75% of the resolution. Convert.ToInt32
                // rounds half to even, so 1366 × 0.75 = 1024.5 becomes 1024, and 768 × 0.75 gives
                // 576.
                if (int_width >= int_x)
                {
                    int_width = Convert.ToInt32(int_x * 0.75);
                }
                if (int_height >= int_y)
                {
                    int_height = Convert.ToInt32(int_y * 0.75);
                }
                // A left beyond the screen width is pulled back so the right edge meets it, e.g. x
                // 1500 and width 276 on 1366 give 1090.
                if (x > int_x)
                {
                    x = int_x - int_width;
                }
                // Covers stored negative offsets, which put the control at the top-left edge.
                if (x < 0)
                {
                    x = 0;
                }
                if (y > int_y)
                {
                    y = int_y - int_height;
                }
                if (y < 0)
                {
                    y = 0;
                }
                this.SetBounds(x, y, int_width, int_height);
                // Font and colour are applied after the bounds, so an exception there still leaves
                // the new position in place.
                this.Lb_Name.ForeColor = Class_Function.ReadIniColor("选择按钮", "颜色", "Black");
                this.Lb_Name.Font = Class_Function.ReadIniFont("选择按钮", "字体", "微软雅黑, 14pt, style=Bold");
            }
            catch (Exception exception)
            {
                // Any failure is only reported, and whatever was applied before it stays.
                MessageBox.Show(exception.Message, "提示！");
            }
        }

        /// <summary>
        /// Return in the multiline box commits the name like the OK button.
        /// </summary>
        private void tb_name_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.button1_Click(sender, e);
            }
        }

        /// <summary>
        /// Signature used by UserControlBtnClicked.
        /// </summary>
        public delegate void BtnClickHandle(object sender, EventArgs e);
    }
}
