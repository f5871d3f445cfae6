using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using MyProject;
using Xunit;

// The controls share MyModule's static state and one database, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

internal static class Fresh
{
    internal static readonly MyModule Db = new MyModule();

    /// <summary>
    /// A new database from schema.sql, no stored settings, and MyModule as the program starts it.
    /// </summary>
    internal static void Reset()
    {
        File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.db"));
        File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config.ini"));
        MyModule.bool_start = false;
        MyModule.bool_isload = false;
        MyModule.Str_huanjiename = null;
        MyModule.Str_childhuanjiename = null;
        MyModule.size = new Size(1366, 768);
    }

    internal static DataRow Row(string sql)
    {
        return Db.getDataTable(sql).Rows[0];
    }

    internal static string Value(string sql)
    {
        return Db.getDataTable(sql).Rows[0][0].ToString();
    }

    /// <summary>
    /// Shows the control on a form, so that it is created, loaded and can take clicks.
    /// </summary>
    internal static Form Show(Control control)
    {
        Form form = new Form();
        form.Size = new Size(1366, 768);
        form.Controls.Add(control);
        form.Show();
        Application.DoEvents();
        return form;
    }

    /// <summary>
    /// Raises a protected On* event method, as the window system would.
    /// </summary>
    internal static void Raise(Control control, string method, EventArgs e)
    {
        typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { e });
    }
}
