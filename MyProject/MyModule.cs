/*
 * Holds static state shared by the forms and tiles, plus database helpers, a network check and DES
 * string encryption. Each query opens its own connection to data.db and closes it before
 * returning, so no connection outlives a call. A brand-new database file gets its schema from
 * schema.sql before the first query runs on it.
 */
namespace MyProject
{
    using System;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Net.NetworkInformation;
    using System.Security.Cryptography;
    using System.Text;
    using Mono.Data.Sqlite;

    /// <summary>
    /// The program's shared state, and its database: one SQLite file in the program's folder
    /// (AppDomain.CurrentDomain.BaseDirectory, the folder of the exe), made from schema.sql beside
    /// it when the file is missing.
    /// </summary>
    public class MyModule
    {
        public static bool bool_start;
        public static bool bool_isload;
        public static bool bool_rand;
        public static bool bool_choose;
        public static bool bool_time;
        public static bool bool_chou;
        public static bool bool_guize;
        public static bool bool_child;
        public static bool bool_yingyue = true;
        public static bool BoolNet;
        public static bool WhetherReg;
        public static string Str_huanjiename;
        public static string Str_childhuanjiename;
        public static string str_guize;
        public static string SoftName = "顶伯知识竞赛系统";
        public static string machineCode;
        public static string regCode;
        public static string str_mail;
        public static string str_qq;
        public static string str_name;
        public static string str_tel;
        public static int int_time;
        public static int int_timestyle;
        public static int int_cishu;
        public static int canint_cishu;
        public static double dou_fz;
        public static Size size;
        public static Image Img_choose;
        public static Image Img_childchoose;
        public static Image Img_score;
        public static Image Img_timu;
        public static Image Img_daan;
        public static Image Img_choutiback;
        public static Image Img_guize;
        public static Image Img_tihao;
        public static Image Img_tishi;
        public static Image Img_time;

        /// <summary>
        /// The same eight ASCII bytes serve as both the DES key and the IV in Encrypt and Decrypt,
        /// so each reverses only the other. DES needs exactly eight key bytes.
        /// </summary>
        private static readonly byte[] Key = Encoding.ASCII.GetBytes("MyModule");

        private SqliteConnection Open()
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.db");
            // Existence is checked before Open because opening creates the file.
            bool bool_new = !File.Exists(path);
            SqliteConnection conn = new SqliteConnection("Data Source=" + path);
            conn.Open();
            if (bool_new)
            {
                // On first creation, schema.sql must exist and all of its statements run as one
                // command.
                using (SqliteCommand cmd = new SqliteCommand(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "schema.sql")), conn))
                {
                    cmd.ExecuteNonQuery();
                }
            }
            return conn;
        }

        public DataTable getDataTable(string sql, params SqliteParameter[] parameters)
        {
            DataTable dt = new DataTable();
            // The DataTable keeps its rows after the connection is closed at the end of this
            // block.
            using (SqliteConnection conn = this.Open())
            using (SqliteDataAdapter da = new SqliteDataAdapter(sql, conn))
            {
                // When no parameters are passed, the empty array adds nothing.
                da.SelectCommand.Parameters.AddRange(parameters);
                da.Fill(dt);
            }
            return dt;
        }

        public int getsqlcom(string sql)
        {
            using (SqliteConnection conn = this.Open())
            using (SqliteCommand cmd = new SqliteCommand(sql, conn))
            {
                // Returns the count that ExecuteNonQuery reports for the statement.
                return cmd.ExecuteNonQuery();
            }
        }

        public bool boolnet()
        {
            // This is true when any network interface is up; it does not test whether a given host
            // can be reached.
            return NetworkInterface.GetIsNetworkAvailable();
        }

        public string Encrypt(string s)
        {
            byte[] data = Encoding.UTF8.GetBytes(s);
            using (DES des = DES.Create())
            {
                // Because the key and IV are fixed, the same input always gives the same base64
                // output.
                return Convert.ToBase64String(des.CreateEncryptor(Key, Key).TransformFinalBlock(data, 0, data.Length));
            }
        }

        public string Decrypt(string s)
        {
            // Input that isn't base64 throws FormatException here, before any decryption runs.
            byte[] data = Convert.FromBase64String(s);
            using (DES des = DES.Create())
            {
                return Encoding.UTF8.GetString(des.CreateDecryptor(Key, Key).TransformFinalBlock(data, 0, data.Length));
            }
        }
    }
}
