// Stand-in for the client of the vendor's registration server, which can't be reached from
// here: it never connects, every query comes back empty and every statement does nothing, so
// registration through it always refuses.
using System.Data;

public class MyClass
{
    public static bool boolConnect()
    {
        return false;
    }

    public DataTable getDataTable(string sql)
    {
        return new DataTable();
    }

    public void getsqlcom(string sql)
    {
    }
}
