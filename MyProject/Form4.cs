/*
 * Shows the static MyModule.machineCode read-only and compares the trimmed entered code with what
 * SoftReg.getRNum returns for that machine code. On a match, it stores the code through SoftReg,
 * raises MyModule.WhetherReg and closes. Otherwise, it shows an error message and stays open.
 */
namespace MyProject
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Registration window, opened by SoftReg.tishi once the trial is over. It shows the machine
    /// code and accepts only the registration code that belongs to it.
    /// </summary>
    public class Form4 : Form
    {
        private Label lab_machine;
        private TextBox tb_machine;
        private Label lab_code;
        private TextBox tb_code;
        private Button btn_reg;

        public Form4()
        {
            this.InitializeComponent();
            this.tb_machine.Text = MyModule.machineCode;
        }

        private void btn_reg_Click(object sender, EventArgs e)
        {
            try
            {
                SoftReg reg = new SoftReg();
                // Trimming stops spaces around a pasted code from causing a mismatch.
                string code = this.tb_code.Text.Trim();
                if (code == reg.getRNum(MyModule.machineCode))
                {
                    reg.Reg_Write(code);
                    // WhetherReg is the shared flag that Program.Main reads after the registration
                    // prompt returns.
                    MyModule.WhetherReg = true;
                    base.Close();
                }
                else
                {
                    Paway.Windows.Forms.Frm_msg.show("提示！", "注册码错误！", 1);
                }
            }
            catch (Exception ex)
            {
                // Any exception from the check or the write is shown as a message, so the window
                // stays usable.
                MessageBox.Show(ex.Message, "提示！");
            }
        }

        private void InitializeComponent()
        {
            this.lab_machine = new Label();
            this.tb_machine = new TextBox();
            this.lab_code = new Label();
            this.tb_code = new TextBox();
            this.btn_reg = new Button();
            base.SuspendLayout();
            this.lab_machine.Location = new Point(12, 15);
            this.lab_machine.Size = new Size(60, 20);
            this.lab_machine.Text = "机器码：";
            this.tb_machine.Location = new Point(78, 12);
            this.tb_machine.ReadOnly = true;
            this.tb_machine.Size = new Size(220, 21);
            this.lab_code.Location = new Point(12, 45);
            this.lab_code.Size = new Size(60, 20);
            this.lab_code.Text = "注册码：";
            this.tb_code.Location = new Point(78, 42);
            this.tb_code.Size = new Size(220, 21);
            this.btn_reg.Location = new Point(223, 75);
            this.btn_reg.Size = new Size(75, 23);
            this.btn_reg.Text = "注册";
            this.btn_reg.Click += new EventHandler(this.btn_reg_Click);
            base.AcceptButton = this.btn_reg;
            this.ClientSize = new Size(310, 110);
            base.Controls.AddRange(new Control[] { this.lab_machine, this.tb_machine, this.lab_code, this.tb_code, this.btn_reg });
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "软件注册";
            base.ResumeLayout(false);
        }
    }
}
