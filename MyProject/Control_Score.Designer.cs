namespace MyProject
{
    partial class Control_Score
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel2 = new System.Windows.Forms.Panel();
            this.Lb_Name = new System.Windows.Forms.Label();
            this.设置姓名字体ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.设置姓名颜色ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.更换姓名底图ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tb_score = new System.Windows.Forms.Label();
            this.pl_answer = new System.Windows.Forms.Panel();
            this.lab_answer = new System.Windows.Forms.Label();
            this.panel2.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.pl_answer.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.Lb_Name);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(5, 12);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(124, 41);
            this.panel2.TabIndex = 2;
            // 
            // Lb_Name
            // 
            this.Lb_Name.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Lb_Name.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold);
            this.Lb_Name.ForeColor = System.Drawing.Color.White;
            this.Lb_Name.Location = new System.Drawing.Point(0, 0);
            this.Lb_Name.Name = "Lb_Name";
            this.Lb_Name.Size = new System.Drawing.Size(122, 39);
            this.Lb_Name.TabIndex = 0;
            this.Lb_Name.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Lb_Name.Click += new System.EventHandler(this.Lb_Name_Click);
            // 
            // 设置姓名字体ToolStripMenuItem
            // 
            this.设置姓名字体ToolStripMenuItem.Name = "设置姓名字体ToolStripMenuItem";
            this.设置姓名字体ToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.设置姓名字体ToolStripMenuItem.Text = "设置名称字体";
            this.设置姓名字体ToolStripMenuItem.Click += new System.EventHandler(this.设置姓名字体ToolStripMenuItem_Click);
            // 
            // 设置姓名颜色ToolStripMenuItem
            // 
            this.设置姓名颜色ToolStripMenuItem.Name = "设置姓名颜色ToolStripMenuItem";
            this.设置姓名颜色ToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.设置姓名颜色ToolStripMenuItem.Text = "设置名称颜色";
            this.设置姓名颜色ToolStripMenuItem.Click += new System.EventHandler(this.设置姓名颜色ToolStripMenuItem_Click);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.更换姓名底图ToolStripMenuItem,
            this.设置姓名字体ToolStripMenuItem,
            this.设置姓名颜色ToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(149, 70);
            // 
            // 更换姓名底图ToolStripMenuItem
            // 
            this.更换姓名底图ToolStripMenuItem.Name = "更换姓名底图ToolStripMenuItem";
            this.更换姓名底图ToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.更换姓名底图ToolStripMenuItem.Text = "更换底图";
            this.更换姓名底图ToolStripMenuItem.Click += new System.EventHandler(this.更换姓名底图ToolStripMenuItem_Click);
            // 
            // panel1
            // 
            this.panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panel1.Controls.Add(this.tb_score);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(5, 53);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.panel1.Size = new System.Drawing.Size(124, 39);
            this.panel1.TabIndex = 3;
            // 
            // tb_score
            // 
            this.tb_score.BackColor = System.Drawing.Color.White;
            this.tb_score.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tb_score.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tb_score.Font = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tb_score.Location = new System.Drawing.Point(0, 3);
            this.tb_score.Name = "tb_score";
            this.tb_score.Size = new System.Drawing.Size(124, 36);
            this.tb_score.TabIndex = 0;
            this.tb_score.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.tb_score.Click += new System.EventHandler(this.tb_score_Click);
            // 
            // pl_answer
            // 
            this.pl_answer.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pl_answer.Controls.Add(this.lab_answer);
            this.pl_answer.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pl_answer.Location = new System.Drawing.Point(5, 92);
            this.pl_answer.Name = "pl_answer";
            this.pl_answer.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.pl_answer.Size = new System.Drawing.Size(124, 39);
            this.pl_answer.TabIndex = 4;
            this.pl_answer.Visible = false;
            // 
            // lab_answer
            // 
            this.lab_answer.BackColor = System.Drawing.Color.White;
            this.lab_answer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lab_answer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lab_answer.Font = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lab_answer.Location = new System.Drawing.Point(0, 3);
            this.lab_answer.Name = "lab_answer";
            this.lab_answer.Size = new System.Drawing.Size(124, 36);
            this.lab_answer.TabIndex = 0;
            this.lab_answer.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Control_Score
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.ContextMenuStrip = this.contextMenuStrip1;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pl_answer);
            this.DoubleBuffered = true;
            this.Name = "Control_Score";
            this.Padding = new System.Windows.Forms.Padding(5, 12, 5, 12);
            this.Size = new System.Drawing.Size(134, 143);
            this.Tag = "代表队";
            this.Load += new System.EventHandler(this.Control_Score_Load);
            this.panel2.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.pl_answer.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        public System.Windows.Forms.Label Lb_Name;
        private System.Windows.Forms.ToolStripMenuItem 设置姓名字体ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 设置姓名颜色ToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem 更换姓名底图ToolStripMenuItem;
        public System.Windows.Forms.Panel panel2;
        public System.Windows.Forms.Panel panel1;
        public System.Windows.Forms.Label tb_score;
        public System.Windows.Forms.Panel pl_answer;
        public System.Windows.Forms.Label lab_answer;
    }
}
