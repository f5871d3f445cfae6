namespace MyProject
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Drags the control that raises these events with the left button, while edit mode has them
    /// attached. Leaving the control ends the drag.
    /// </summary>
    public class Class_Move
    {
        private bool bool_move;
        private Point point;

        /// <summary>
        /// The form is not needed: the control that raised the events is the one moved.
        /// </summary>
        public Class_Move(Form form)
        {
        }

        public void MyMouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                this.bool_move = true;
                this.point = e.Location;
            }
        }

        public void MyMouseMove(object sender, MouseEventArgs e)
        {
            if (this.bool_move && e.Button == MouseButtons.Left)
            {
                Control control = (Control)sender;
                control.Location = new Point(control.Left + e.X - this.point.X, control.Top + e.Y - this.point.Y);
            }
        }

        public void MyMouseLeave(object sender, EventArgs e)
        {
            this.bool_move = false;
        }
    }
}
