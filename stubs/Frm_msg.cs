// Stand-in for the UI library's message window (Paway.Windows.Forms.Frm_msg): a plain message box.
namespace Paway.Windows.Forms
{
    using System.Windows.Forms;

    public class Frm_msg
    {
        public static void show(string title, string message, int style)
        {
            MessageBox.Show(message, title);
        }
    }
}
