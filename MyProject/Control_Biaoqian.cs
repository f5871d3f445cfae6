/*
 * A label control shows one text line in a padded box, with its layout, colours, font and
 * alignment driven by Class_Function settings lookups. After Load maps the Tag to str_tag and
 * str_id, a caller runs one of the SetFormat overloads, which store the section name and apply the
 * stored background, bounds, colour, font and alignment. The right-click menu handlers change the
 * label or the background on screen and write the choice back under the same section. Setting
 * Bool_Edit to true adds a border and a red label and hooks the Class_Move mouse handlers so the
 * control can be dragged. Setting it to false removes them again.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MyProject
{
    #region//标签控件
    /// <summary>
    /// 标签控件
    /// </summary>
    public partial class Control_Biaoqian : UserControl
    {
        /// <summary>
        /// InitializeComponent builds lab (docked to fill inside the 20/8 padding), the context
        /// menu and the default Tag "规则". Load reads that Tag afterwards, so a Tag set before the
        /// control loads decides its str_id and str_tag.
        /// </summary>
        public Control_Biaoqian()
        {
            InitializeComponent();
        }



        /// <summary>
        /// Matches the DefaultValue attribute, so the designer does not serialize the default. lab
        /// still starts with the designer text until the setter runs once.
        /// </summary>
        string _str_name = "1号评委";
        /// <summary>
        /// 评委姓名
        /// </summary>
        [Category("附加数据"), Description("评委姓名"), DefaultValue("1号评委")]
        public string Str_name
        {
            get
            {
                return _str_name;
            }
            set
            {
                _str_name = value;
                // The name is shown directly as the label text, so Str_name and lab.Text stay
                // equal only while nothing else writes lab.Text.
                lab.Text = value;
            }
        }

        /// <summary>
        /// SetFormat assigns lab.ForeColor explicitly, after which lab no longer inherits the
        /// parent's colour. The override pushes every new value to lab as well as to the base.
        /// </summary>
        public override Color ForeColor
        {
            get
            {
                return base.ForeColor;
            }
            set
            {
                lab.ForeColor = value;
                base.ForeColor = value;
            }
        }
        /// <summary>
        /// Same reason as ForeColor: once SetFormat has set lab.Font explicitly, only this
        /// forwarding keeps lab in step with the control's Font.
        /// </summary>
        public override Font Font
        {
            get
            {
                return base.Font;
            }
            set
            {
                lab.Font = value;
                base.Font = value;
            }
        }
        /// <summary>
        /// Has no backing field and reads and writes lab.TextAlign directly, so it always reports
        /// what the label currently shows.
        /// </summary>
        public ContentAlignment TextAlign
        {
            get
            {
                return lab.TextAlign;
            }
            set
            {
                lab.TextAlign = value;
            }
        }

        /// <summary>
        /// The settings section named by the last SetFormat call. Every menu handler reads and
        /// writes under it, so it is null until SetFormat has run at least once.
        /// </summary>
        string str_section;
        bool _bool_Edit = false;
        /// <summary>
        /// 是否可编辑
        /// </summary>
        [Category("附加数据"), Description("是否可编辑"), DefaultValue(false)]
        public bool Bool_Edit
        {
            get
            {
                return _bool_Edit;
            }
            // The Class_Move instance is created on the first set with the ParentForm of that
            // moment. Later sets reuse it even if the control has moved to another form.
            set
            {
                if (move == null)
                {
                    move = new Class_Move(this.ParentForm);
                }

                // Acts only on a real false-to-true change. Setting true twice therefore
                // subscribes the drag handlers once, not twice.
                if (value == true && _bool_Edit == false)
                {
                    this.BorderStyle = BorderStyle.FixedSingle;
                    lab.BorderStyle = BorderStyle.FixedSingle;
                    lab.BackColor = Color.Red;
                    this.MouseDown += move.MyMouseDown;
                    this.MouseLeave += move.MyMouseLeave;
                    this.MouseMove += move.MyMouseMove;
                }
                // The matching true-to-false change unsubscribes the same three handlers and
                // restores the transparent, borderless look.
                if (value == false && _bool_Edit == true)
                {
                    this.BorderStyle = BorderStyle.None;
                    lab.BorderStyle = BorderStyle.None;
                    lab.BackColor = Color.Transparent;
                    this.MouseDown -= move.MyMouseDown;
                    this.MouseLeave -= move.MyMouseLeave;
                    this.MouseMove -= move.MyMouseMove;

                }
                // Stored last because both checks above compare the new value with the old one.
                _bool_Edit = value;
            }
        }
        /// <summary>
        /// Created lazily by Bool_Edit and shared by all three mouse event subscriptions, so they
        /// act on one drag state.
        /// </summary>
        Class_Move move;
        /// <summary>
        /// Image key passed to the Class_Function photo calls. It stays null when the Tag matches
        /// none of the cases in Load.
        /// </summary>
        string str_id;
        /// <summary>
        /// Tag captured once at Load. SetFormat later overwrites Tag with a section name, but
        /// background choice and the one-argument fallback still use this value.
        /// </summary>
        string str_tag;
        private void Control_Biaoqian_Load(object sender, EventArgs e)
        {
            // Tag must be non-null here. With the designer default "规则", str_id becomes "4".
            str_tag = this.Tag.ToString();
            switch (str_tag)
            {
                case "抽题":
                    str_id = "13";
                    break;
                case "规则":
                    str_id = "4";
                    break;
                case "题目":
                    str_id = "6";
                    break;
                case "答案":
                    str_id = "7";
                    break;
                case "题号":
                    str_id = "8";
                    break;
                case "时间":
                    str_id = "9";
                    break;
                case "提示":
                    str_id = "11";
                    break;
            }


        }

        #region//设置格式 【总体信息】
        /// <summary>
        /// 设置格式
        /// </summary>
        /// <param name="section">对象名字</param>
        public void SetFormat(string section)
        {
            try
            {
                // Tag and str_section are updated before the visibility check, so a hidden control
                // still gets the new section name that its menu handlers write to.
                this.Tag = section;
                str_section = section;

                // str_fallback is built from the tag captured at Load, not from section, so the
                // fallback section keeps the tag this control started with even after Tag is
                // reassigned above.
                string str_fallback = str_tag + MyModule.Str_huanjiename + MyModule.Str_childhuanjiename;
                // A hidden control returns here, so its bounds, colours and font keep their old
                // values until SetFormat is called again while visible.
                if (this.Visible == false)
                {
                    return;
                }

                // When MyModule.bool_start is false the background comes from SetPhoto. If no
                // photo is set, the stored "背景颜色" is used, with "White" as the default.
                if (!MyModule.bool_start)
                {
                    if (!Class_Function.SetPhoto(this, str_id, "背景图片"))
                    {
                        BackColor = Class_Function.ReadIniColor(str_section, "背景颜色", "White");
                    }
                    else
                    {
                        BackColor = Color.Transparent;
                    }
                }
                else
                {
                    // Otherwise a preloaded MyModule image is chosen by str_tag. A matching image
                    // only sets BackgroundImage and leaves BackColor as it was. A missing image or
                    // an unknown tag makes the background transparent.
                    if (str_tag == "题目" && MyModule.Img_timu != null)
                    {
                        this.BackgroundImage = MyModule.Img_timu;
                    }
                    else if (str_tag == "答案" && MyModule.Img_daan != null)
                    {
                        this.BackgroundImage = MyModule.Img_daan;
                    }
                    else if (str_tag == "抽题" && MyModule.Img_choutiback != null)
                    {
                        this.BackgroundImage = MyModule.Img_choutiback;
                    }
                    else if (str_tag == "规则" && MyModule.Img_guize != null)
                    {
                        this.BackgroundImage = MyModule.Img_guize;
                    }
                    else if (str_tag == "题号" && MyModule.Img_tihao != null)
                    {
                        this.BackgroundImage = MyModule.Img_tihao;
                    }
                    else if (str_tag == "提示" && MyModule.Img_tishi != null)
                    {
                        this.BackgroundImage = MyModule.Img_tishi;
                    }
                    else if (str_tag == "时间" && MyModule.Img_time != null)
                    {
                        this.BackgroundImage = MyModule.Img_time;
                    }
                    else
                    {
                        BackColor = Color.Transparent;
                    }
                }

                // Each geometry read passes the section, the fallback section and the current
                // value, so a control with no stored entry keeps its present bounds.
                int int_left = Class_Function.ReadIniInt(str_section, "left", str_fallback, this.Left);//因为旧版本是用this.name做标签名，没有区分华纳名，所以如果读取不到，就用旧版本读一下
                int int_top = Class_Function.ReadIniInt(str_section, "top", str_fallback, this.Top);//因为旧版本是用this.name做标签名，没有区分华纳名，所以如果读取不到，就用旧版本读一下
                int int_width = Class_Function.ReadIniInt(str_section, "width", str_fallback, this.Width);//因为旧版本是用this.name做标签名，没有区分华纳名，所以如果读取不到，就用旧版本读一下
                int int_height = Class_Function.ReadIniInt(str_section, "height", str_fallback, this.Height);//因为旧版本是用this.name做标签名，没有区分华纳名，所以如果读取不到，就用旧版本读一下
                // Screen size comes from the "分辨率" section and defaults to 1366 by 768.
                int int_x = Class_Function.ReadIniInt("分辨率", "x", "1366");
                int int_y = Class_Function.ReadIniInt("分辨率", "y", "768");
                // A size as large as the screen is cut to three quarters of it. For example, width
                // 1400 with x 1366 gives 1024.5, which Convert.ToInt32 rounds to even, giving
                // 1024.
                if (int_width >= int_x)
                {
                    int_width = Convert.ToInt32(int_x * 0.75);
                }
                if (int_height >= int_y)
                {
                    int_height = Convert.ToInt32(int_y * 0.75);
                }

                // Only a left edge beyond the screen is pulled back, so that the right edge meets
                // the screen edge. For example, left 1500 with width 400 gives 966. A control
                // starting inside the screen is left as it is even if it runs past the edge.
                if (int_left > int_x)
                {
                    int_left = int_x - int_width;
                }
                // Negative stored positions are pinned to 0. Width is already below x at this
                // point, so x minus width cannot be negative.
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
                // Applies all four values in one call, with a single layout pass.
                this.SetBounds(int_left, int_top, int_width, int_height);
                // Text settings are applied to lab, not to the control, with the current values as
                // defaults when nothing is stored.
                lab.ForeColor = Class_Function.ReadIniColor(str_section, "颜色", str_fallback, ForeColor);
                lab.Font = Class_Function.ReadIniFont(str_section, "字体", str_fallback, Font);
                lab.TextAlign = Class_Function.ReadIniTextAlign(str_section, "对齐方式", str_fallback, lab.TextAlign);

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示！");
            }
        }
        /// <summary>
        /// Same steps as the one-argument overload, except for the fallback section. Here it is
        /// built from the current Tag plus the given suffix, not from str_tag and the MyModule
        /// names. Background selection still uses str_tag from Load.
        /// </summary>
        public void SetFormat(string section, string fallbackSuffix)
        {
            try
            {
                // str_fallback must be read from Tag before Tag is overwritten with section two lines
                // below; swapping the order would build the fallback section from section.
                string str_fallback = this.Tag.ToString() + fallbackSuffix;
                str_section = section;
                this.Tag = section;
                if (this.Visible == false)
                {
                    return;
                }

                if (!MyModule.bool_start)
                {
                    if (!Class_Function.SetPhoto(this, str_id, "背景图片"))
                    {
                        BackColor = Class_Function.ReadIniColor(str_section, "背景颜色", "White");
                    }
                    else
                    {
                        BackColor = Color.Transparent;
                    }
                }
                else
                {
                    if (str_tag == "题目" && MyModule.Img_timu != null)
                    {
                        this.BackgroundImage = MyModule.Img_timu;
                    }
                    else if (str_tag == "答案" && MyModule.Img_daan != null)
                    {
                        this.BackgroundImage = MyModule.Img_daan;
                    }
                    else if (str_tag == "抽题" && MyModule.Img_choutiback != null)
                    {
                        this.BackgroundImage = MyModule.Img_choutiback;
                    }
                    else if (str_tag == "规则" && MyModule.Img_guize != null)
                    {
                        this.BackgroundImage = MyModule.Img_guize;
                    }
                    else if (str_tag == "题号" && MyModule.Img_tihao != null)
                    {
                        this.BackgroundImage = MyModule.Img_tihao;
                    }
                    else if (str_tag == "提示" && MyModule.Img_tishi != null)
                    {
                        this.BackgroundImage = MyModule.Img_tishi;
                    }
                    else if (str_tag == "时间" && MyModule.Img_time != null)
                    {
                        this.BackgroundImage = MyModule.Img_time;
                    }
                    else
                    {
                        BackColor = Color.Transparent;
                    }
                }

                // section and str_section hold the same value here, so these reads look in the
                // same place the menu handlers write to.
                int int_left = Class_Function.ReadIniInt(section, "left", str_fallback, this.Left);//因为旧版本是用this.name做标签名，没有区分华纳名，所以如果读取不到，就用旧版本读一下
                int int_top = Class_Function.ReadIniInt(section, "top", str_fallback, this.Top);//因为旧版本是用this.name做标签名，没有区分华纳名，所以如果读取不到，就用旧版本读一下
                int int_width = Class_Function.ReadIniInt(section, "width", str_fallback, this.Width);//因为旧版本是用this.name做标签名，没有区分华纳名，所以如果读取不到，就用旧版本读一下
                int int_height = Class_Function.ReadIniInt(section, "height", str_fallback, this.Height);//因为旧版本是用this.name做标签名，没有区分华纳名，所以如果读取不到，就用旧版本读一下
                int int_x = Class_Function.ReadIniInt("分辨率", "x", "1366");
                int int_y = Class_Function.ReadIniInt("分辨率", "y", "768");
                if (int_width >= int_x)
                {
                    int_width = Convert.ToInt32(int_x * 0.75);
                }
                if (int_height >= int_y)
                {
                    int_height = Convert.ToInt32(int_y * 0.75);
                }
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
                this.SetBounds(int_left, int_top, int_width, int_height);
                lab.ForeColor = Class_Function.ReadIniColor(section, "颜色", str_fallback, ForeColor);
                lab.Font = Class_Function.ReadIniFont(section, "字体", str_fallback, Font);
                lab.TextAlign = Class_Function.ReadIniTextAlign(section, "对齐方式", str_fallback, lab.TextAlign);

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示！");
            }
        }
        #endregion

        #region//右键菜单

        /// <summary>
        /// Font and colour choices apply to lab, the visible text, under str_section.
        /// </summary>
        private void 设置字体ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Class_Function.SetFont(str_section, "字体", lab);
        }

        private void 设置颜色ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Class_Function.SetColor(str_section, "颜色", lab);
        }

        /// <summary>
        /// Only a successful photo change makes BackColor transparent, so a stretched image is not
        /// drawn over a solid colour.
        /// </summary>
        private void 设置背景图片ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Class_Function.ChangePhoto(this, str_id, "背景图片") == true)
            {
                BackColor = Color.Transparent;
            }
        }

        private void 重置背景图片ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // After the image is cleared, SetFormat rebuilds the background from settings. It
            // always calls the one-argument overload, so the fallback is rebuilt from str_tag even
            // when the control was first set up with the two-argument form.
            Class_Function.SetNullImage(this, str_id, "背景图片", false);
            SetFormat(str_section);
        }

        /// <summary>
        /// Each alignment handler updates lab at once and writes a two-character code (vertical,
        /// then horizontal) under the "对齐方式" key that SetFormat reads back.
        /// </summary>
        private void 左对齐ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            lab.TextAlign = ContentAlignment.MiddleLeft;
            Class_Function.WriteIni(str_section, "对齐方式", "中左");
        }

        private void 居中ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            lab.TextAlign = ContentAlignment.MiddleCenter;
            Class_Function.WriteIni(str_section, "对齐方式", "中中");
        }

        private void 右对齐ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            lab.TextAlign = ContentAlignment.MiddleRight;
            Class_Function.WriteIni(str_section, "对齐方式", "中右");
        }

        private void 垂直居上水平居左ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            lab.TextAlign = ContentAlignment.TopLeft;
            Class_Function.WriteIni(str_section, "对齐方式", "上左");
        }

        private void 垂直居上水平居中ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            lab.TextAlign = ContentAlignment.TopCenter;
            Class_Function.WriteIni(str_section, "对齐方式", "上中");
        }

        private void 垂直居上水平居右ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            lab.TextAlign = ContentAlignment.TopRight;
            Class_Function.WriteIni(str_section, "对齐方式", "上右");
        }

        private void 垂直居下水平居左ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            lab.TextAlign = ContentAlignment.BottomLeft;
            Class_Function.WriteIni(str_section, "对齐方式", "下左");
        }

        private void 垂直居下水平居中ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            lab.TextAlign = ContentAlignment.BottomCenter;
            Class_Function.WriteIni(str_section, "对齐方式", "下中");
        }

        private void 垂直居下水平居右ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            lab.TextAlign = ContentAlignment.BottomRight;
            Class_Function.WriteIni(str_section, "对齐方式", "下右");
        }

        private void 设置背景颜色ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The image is cleared and the format reapplied only when SetColor returns true. A
            // cancelled choice therefore keeps the current background image.
            if (Class_Function.SetColor(str_section, "背景颜色", this) == true)
            {
                Class_Function.SetNullImage(this, str_id, "背景图片", false);
                SetFormat(str_section);
            }
        }

        private void 设置背景透明ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // ColorConverter writes Color.Transparent by its invariant name, so the next SetFormat
            // reads a transparent "背景颜色" once the image is cleared.
            Class_Function.WriteIni(str_section, "背景颜色", new ColorConverter().ConvertToInvariantString(Color.Transparent));
            Class_Function.SetNullImage(this, str_id, "背景图片", false);
            SetFormat(str_section);
        }
        #endregion


    }
    #endregion



}
