/*
 * Handles licensing for the application. It derives a 24-character machine code from hardware
 * identifiers and turns it into a registration code with a per-edition character shift. CheckReg
 * first looks for a USB dongle through the native ViKey library. Without one, it queries a
 * register database table when the network and database are reachable, and otherwise falls back to
 * a value cached in the current user's registry. fun_reg must set m and n before getRNum runs,
 * because both overloads share those fields and the intCode, Charcode and intNumber buffers.
 * Reg_Write stores the code plus an encrypted edition marker, which the offline branch of CheckReg
 * later splits apart, while tishi separately counts trial launches in a machine-wide registry
 * value.
 */
using System;
using System.Data;
using System.Text;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.Diagnostics;
using System.Management;//用于获声卡id
using System.Text.RegularExpressions;//正则表达式
using System.Windows.Forms;
namespace MyProject
{
   public class SoftReg
    {
        /// <summary>
        /// Status codes returned by the dongle functions. Within this class only VIKEY_SUCCESS is
        /// compared against, and the uint results are widened to long for that comparison.
        /// </summary>
        private const long VIKEY_SUCCESS = 0x00000000;
        private const long VIKEY_ERROR_NO_VIKEY = 0x80000001;
        private const long VIKEY_ERROR_INVALID_PASSWORD = 0x80000002;
        private const long VIKEY_ERROR_NEED_FIND = 0x80000003;
        private const long VIKEY_ERROR_INVALID_INDEX = 0x80000004;
        private const long VIKEY_ERROR_INVALID_VALUE = 0x80000005;
        private const long VIKEY_ERROR_INVALID_KEY = 0x80000006;
        private const long VIKEY_ERROR_GET_VALUE = 0x80000007;
        private const long VIKEY_ERROR_SET_VALUE = 0x80000008;
        private const long VIKEY_ERROR_NO_CHANCE = 0x80000009;
        private const long VIKEY_ERROR_NO_TAUTHORITY = 0x8000000a;
        private const long VIKEY_ERROR_INVALID_ADDR_OR_SIZE = 0x8000000b;
        private const long VIKEY_ERROR_RANDOM = 0x8000000c;
        private const long VIKEY_ERROR_SEED = 0x8000000d;
        private const long VIKEY_ERROR_CONNECTION = 0x8000000e;
        private const long VIKEY_ERROR_CALCULATE = 0x8000000f;
        private const long VIKEY_ERROR_MODULE = 0x80000010;
        private const long VIKEY_ERROR_GENERATE_NEW_PASSWORD = 0x80000011;
        private const long VIKEY_ERROR_ENCRYPT_FAILED = 0x80000012;
        private const long VIKEY_ERROR_DECRYPT_FAILED = 0x80000013;
        private const long VIKEY_ERROR_ALREADY_LOCKED = 0x80000014;
        private const long VIKEY_ERROR_UNKNOWN_COMMAND = 0x80000015;
        private const long VIKEY_ERROR_UNKNOWN_ERROR = 0xffffffff;
        private const uint ViKeyAPP = 0;
        private const uint ViKeySTD = 1;
        private const uint ViKeyNET = 2;
        private const uint ViKeyPRO = 3;
        private const uint ViKeyWEB = 4;
        private const uint ViKeyTIME = 5;
        /// <summary>
        /// Reopened on config.ini each time CheckReg or Reg_Write runs.
        /// </summary>
        private Ini ini;
        /// <summary>
        /// m is the modulus and n the offset that setIntCode uses to build the shift table. Both
        /// are set by fun_reg and stay 0 if no edition name matched, in which case i % m throws
        /// DivideByZeroException.
        /// </summary>
        private int m;
        private int n;
        /// <summary>
        /// Name of the current-user registry value that holds the saved registration code plus
        /// edition marker.
        /// </summary>
        public string KeyWord;
        /// <summary>
        /// Page opened in the default browser by tishi on each trial launch.
        /// </summary>
        private string url_taobao;
        /// <summary>
        /// Imported native dongle functions, each returning a status code comparable to the VIKEY_
        /// constants. Every function except VikeyFind takes a device index first, and 0 means the
        /// first device found.
        /// </summary>
        [DllImport("ViKey", EntryPoint = "VikeyFind")]
        public static extern uint VikeyFind(ref uint pdwCount);
        [DllImport("ViKey", EntryPoint = "VikeyGetHID")]
        public static extern uint VikeyGetHID(ushort Index, ref uint pdwHID);
        [DllImport("ViKey", EntryPoint = "VikeyGetType")]
        public static extern uint VikeyGetType(ushort Index, ref uint pType);
        [DllImport("ViKey", EntryPoint = "VikeyUserLogin")]
        public static extern uint VikeyUserLogin(ushort Index, byte[] pUserPassword);
        [DllImport("ViKey", EntryPoint = "VikeyAdminLogin")]
        public static extern uint VikeyAdminLogin(ushort Index, byte[] pAdminPassword);
        [DllImport("ViKey", EntryPoint = "VikeyResetPassword")]
        public static extern uint VikeyResetPassword(ushort Index, byte[] pNewUserPassword, byte[] pNewAdminPassword);
        [DllImport("ViKey", EntryPoint = "VikeyLogoff")]
        public static extern uint VikeyLogoff(ushort Index);
        [DllImport("ViKey", EntryPoint = "VikeyReadData")]
        public static extern uint VikeyReadData(ushort Index, ushort pStartAddress, ushort pBufferLength, byte[] pBuffer);
        [DllImport("ViKey", EntryPoint = "VikeyWriteData")]
        public static extern uint VikeyWriteData(ushort Index, ushort pStartAddress, ushort pBufferLength, byte[] pBuffer);
        [DllImport("ViKey", EntryPoint = "ViKeyRandom")]
        public static extern uint ViKeyRandom(ushort Index, ref ushort pReturn1, ref ushort pReturn2, ref ushort pReturn3, ref ushort pReturn4);
        [DllImport("ViKey", EntryPoint = "VikeySeed")]
        public static extern uint VikeySeed(ushort Index, ref uint pSeed, ref ushort pReturn1, ref ushort pReturn2, ref ushort pReturn3, ref ushort pReturn4);
        [DllImport("ViKey", EntryPoint = "VikeySetSoftIDString")]
        public static extern uint VikeySetSoftIDString(ushort Index, byte[] SoftIDString);
        [DllImport("ViKey", EntryPoint = "VikeyGetSoftIDString")]
        public static extern uint VikeyGetSoftIDString(ushort Index, byte[] SoftIDString);
        [DllImport("ViKey", EntryPoint = "ViKeySetModule")]
        public static extern uint ViKeySetModule(ushort Index, ushort ModelueIndex, ushort pValue, ushort pDecrease);
        [DllImport("ViKey", EntryPoint = "ViKeyCheckModule")]
        public static extern uint ViKeyCheckModule(ushort Index, ushort ModelueIndex, ref ushort pIsZero, ref ushort pCanDecrase);
        [DllImport("ViKey", EntryPoint = "ViKeyDecraseModule")]
        public static extern uint ViKeyDecraseModule(ushort Index, ushort ModelueIndex);
        [DllImport("ViKey", EntryPoint = "VikeySetPtroductName")]
        public static extern uint VikeySetPtroductName(ushort Index, byte[] szName);
        [DllImport("ViKey", EntryPoint = "VikeyGetPtroductName")]
        public static extern uint VikeyGetPtroductName(ushort Index, byte[] szName);
        [DllImport("ViKey", EntryPoint = "VikeyGetTime")]
        public static extern uint VikeyGetTime(ushort Index, byte[] pTime);
        [DllImport("ViKey", EntryPoint = "VikeySetSHA1Key")]
        public static extern uint VikeySetSHA1Key(ushort Index, byte[] pSHA1key);
        [DllImport("ViKey", EntryPoint = "VikeyHmacSHA1")]
        public static extern uint VikeyHmacSHA1(ushort Index, ushort length, byte[] pText, byte[] pResult);
        [DllImport("ViKey", EntryPoint = "Vikey3DesSetKey")]
        public static extern uint Vikey3DesSetKey(ushort Index, byte[] pKey, ushort KeyType);
        [DllImport("ViKey", EntryPoint = "Vikey3DesEncrypt")]
        public static extern uint Vikey3DesEncrypt(ushort Index, ushort length, byte[] pText, byte[] pResult);
        [DllImport("ViKey", EntryPoint = "Vikey3DesDecrypt")]
        public static extern uint Vikey3DesDecrypt(ushort Index, ushort length, byte[] pText, byte[] pResult);
        /// <summary>
        /// Formats the first length bytes as uppercase hex, two characters per byte, so length must
        /// not exceed bytes.Length. A null array yields an empty string. Example: {0x0A, 0xFF} with
        /// length 2 gives "0AFF".
        /// </summary>
        private static string ToHexString(byte[] bytes, int length)
        {
            string s = string.Empty;
            if (bytes != null)
            {
                //创建一个可变字符串
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < length; i++)
                {
                    //X2表示两位大写十六进制
                    sb.Append(bytes[i].ToString("X2"));
                }
                s = sb.ToString();
            }
            return s;
        }
        /// <summary>
        /// Echoes the input to the console, then encodes it as ASCII, so any non-ASCII character
        /// becomes a '?' byte.
        /// </summary>
        private static byte[] ToByte(String str)
        {
            Console.WriteLine("{0}", str);
            System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
            byte[] b = encoding.GetBytes(str);
            return b;
        }


        /// <summary>
        /// Cleaned hardware identifiers filled in by getMNum; after it runs they hold the slices
        /// that were joined into the machine code.
        /// </summary>
        public string str_board;//主板id
        public string str_cpu;//CPU id
        public string str_disk;//硬盘id
        public string str_hard;//声卡id
        public string str_bios;//BIOS ID
        MyModule MyMc = new MyModule();
        /// <summary>
        /// Opened writable when the object is created, creating any missing subkeys in the chain
        /// under HKEY_CURRENT_USER\SOFTWARE. It holds the KeyWord value plus TestTimes and
        /// CanTestTimes.
        /// </summary>
        Microsoft.Win32.RegistryKey retkey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("SOFTWARE", true).CreateSubKey("Baidu").CreateSubKey("BDLOG").CreateSubKey("meplugin");

        /// <summary>
        /// Shift table indexed by character code; slot 0 is never filled. The 127 slots cover codes
        /// up to 126, enough for machine codes from getMNum, which contain only ASCII letters and
        /// digits 1 to 9.
        /// </summary>
        public int[] intCode = new int[127];//对应数组
        /// <summary>
        /// Both arrays use indices 1 to 24, one per machine-code character, and index 0 is unused.
        /// They are shared state overwritten by every getRNum call.
        /// </summary>
        public int[] intNumber = new int[25];//转移后的ASCII码
        public char[] Charcode = new char[25];//机器码转移为注册码
        /// <summary>
        /// Picks m, n, KeyWord and url_taobao from the edition name held in MyModule.SoftName.
        /// </summary>
        public SoftReg()
        {
            fun_reg(MyModule.SoftName); 
        }
        public SoftReg(string softname)
        {
            fun_reg(softname); 
        }
        /// <summary>
        /// Sets the key-derivation parameters for an edition: the first two edition names share m =
        /// 9, n = 1, and the third uses m = 4, n = 5. An unknown name leaves all four fields
        /// unchanged, so on a new instance m and n remain 0.
        /// </summary>
        public void fun_reg(string softname)
        {
            switch (softname)
            {
                 case "顶伯知识竞赛系统":
                    m = 9;
                    n = 1;
                    KeyWord = "KnowledgeContest";
                    url_taobao = "http://www.vendor-soft.example/zh/detail-20.aspx";
                    break;
                    case "顶伯知识竞赛系统精简版":
                  m = 9;
                    n = 1;
                    KeyWord = "KnowledgeContest";
                    url_taobao = "http://www.vendor-soft.example/zh/detail-20.aspx";
                    break;
                case "顶伯知识竞赛系统通用版":
                    m = 4;
                    n = 5;
                    KeyWord = "KnowledgeContest";
                    url_taobao = "http://www.vendor-soft.example/zh/detail-20.aspx";
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Returns false only when the online counter update throws. Every other path, including a
        /// failed dongle login or an unmatched code, returns true, so callers read the outcome from
        /// the MyModule fields it sets.
        /// </summary>
        public bool CheckReg()
        {
            try
            { 
                // Computed first because both the online query and the offline comparison depend
                // on it.
                MyModule.machineCode = getMNum();
                byte[] buffer = new byte[256];
                string password = "<VIKEY_USER_PASSWORD>";
                ini = new Ini(Application.StartupPath + "/config.ini");
                uint pdwCount = 0;
                // When a dongle is present, this branch runs and the network and registry checks
                // are skipped entirely.
                if (VikeyFind(ref pdwCount) == VIKEY_SUCCESS)
                {
                    // Replaces the 256-byte buffer with the password encoded in the system default
                    // code page, then logs in to device 0.
                    buffer = System.Text.Encoding.Default.GetBytes(password);
                    if (VikeyUserLogin(0, buffer) != VIKEY_SUCCESS) { Paway.Windows.Forms.Frm_msg.show("提示！", "请插入与该软件相匹配的加密狗！", 1); }
                }
                else
                {
                        // Saved value: a 24-character registration code followed by the encrypted
                        // edition marker written by Reg_Write, or empty if never saved.
                        string retvalue = retkey.GetValue(KeyWord, "").ToString().Trim();
                        ini.ReadValue("注册码", "zhucema").Trim();
                        // Online mode needs both the network check and the database connection to
                        // succeed.
                        MyModule.BoolNet = MyMc.boolnet() && MyClass.boolConnect();
                    if (MyModule.BoolNet)
                    {
                       // Doubling single quotes keeps the machine code a single SQL string
                       // literal.
                       string sqlMachineCode = MyModule.machineCode.Replace("'", "''");
                       // Matches this machine under any of the three edition names; only the first
                       // row is used below.
                       DataTable dts = new MyClass().getDataTable("select * from register where 机器码='" + sqlMachineCode + "' and (软件名称='顶伯知识竞赛系统精简版' or 软件名称='顶伯知识竞赛系统通用版' or 软件名称='顶伯知识竞赛抢答系统')");
                       if (dts.Rows.Count > 0)
                       {
                           // Set as soon as a row exists, before the code comparison below.
                           MyModule.WhetherReg = true;
                           MyModule.regCode = dts.Rows[0]["注册码"].ToString().Trim();
                           // Increments the stored use count; the later update in the inner try
                           // overwrites that column with the local counter.
                           new MyClass().getsqlcom("update register set 使用次数=使用次数+1 where 机器码='" + sqlMachineCode + "'  and (软件名称='顶伯知识竞赛系统精简版' or 软件名称='顶伯知识竞赛系统通用版' or 软件名称='顶伯知识竞赛抢答系统')");
                           MyModule.str_mail = dts.Rows[0]["邮箱"].ToString();
                           MyModule.str_qq = dts.Rows[0]["QQ号"].ToString();
                           MyModule.str_name = dts.Rows[0]["姓名"].ToString();
                           MyModule.str_tel = dts.Rows[0]["联系电话"].ToString();
                           MyModule.SoftName = dts.Rows[0]["软件名称"].ToString();
                           // Allowed use count, with an empty column falling back to 25. A
                           // non-numeric value makes int.Parse throw, which the outer handler
                           // shows as a message before still returning true.
                           string str_canshuimes = dts.Rows[0]["可使用次数"].ToString();
                           if (!string.IsNullOrEmpty(str_canshuimes))
                           {
                               MyModule.canint_cishu = int.Parse(str_canshuimes);
                           }
                           else {
                               MyModule.canint_cishu = 25;
                           }
                           // Cached encrypted so the offline branch can read it back as
                           // CanTestTimes.
                           retkey.SetValue("CanTestTimes", MyMc.Encrypt(MyModule.canint_cishu.ToString()));
                           // Must run before getRNum, since the edition read from the database
                           // decides m and n and thus the expected code.
                           fun_reg(MyModule.SoftName);
                           string getregcode = getRNum(MyModule.machineCode).Trim();
                           // An empty stored code never counts as a match, even against an empty
                           // computed one.
                           if (!string.IsNullOrEmpty(MyModule.regCode) && getregcode == MyModule.regCode)
                           {
                               // Persists the code so later offline starts can validate without
                               // the database.
                               Reg_Write(getregcode);
                               try
                               {
                                   // TestTimes is an encrypted launch counter; when it is missing,
                                   // the count starts at 0, so the first validated start stores 1.
                                   string strTestTimes = retkey.GetValue("TestTimes", "").ToString().Trim();
                                   if (!string.IsNullOrEmpty(strTestTimes))
                                   {
                                       MyModule.int_cishu = int.Parse(MyMc.Decrypt(strTestTimes));
                                   }
                                   else
                                   {
                                       MyModule.int_cishu = 0;
                                   }
                                   MyModule.int_cishu++;
                                   retkey.SetValue("TestTimes", MyMc.Encrypt(MyModule.int_cishu.ToString()));
                                   // Writes the local counter and the current time to the
                                   // database. A failure here, or in decrypting TestTimes, returns
                                   // false.
                                   new MyClass().getsqlcom("update register set 使用次数=" + MyModule.int_cishu + " ,最后一次登录时间='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' where 机器码='" + sqlMachineCode + "'  and (软件名称='顶伯知识竞赛系统精简版' or 软件名称='顶伯知识竞赛系统通用版' or 软件名称='顶伯知识竞赛抢答系统')");
                               }
                               catch (Exception)
                               {
                                   return false;
                               }
                           }
                       }
                    }
                    else
                    {
                        // Offline path: the value needs more than 24 characters, because the first
                        // 24 are the code and the rest is the encrypted marker. A value saved
                        // without a marker is exactly 24 characters and is rejected here.
                        if (!string.IsNullOrEmpty(retvalue) && retvalue.Length > 24)
                        {
                            // Each of the two known decrypted markers selects an edition name; any
                            // other result keeps the current MyModule.SoftName.
                            string str_name = MyMc.Decrypt(retvalue.Substring(24, retvalue.Length - 24));
                            if (str_name == "王小明") { MyModule.SoftName = "顶伯知识竞赛系统精简版"; }
                            if (str_name == "陈小红") { MyModule.SoftName = "顶伯知识竞赛系统通用版"; }
                            fun_reg(MyModule.SoftName);
                            // Compares the code recomputed for this machine with the saved one; on
                            // a mismatch no counters are read or changed.
                            if (getRNum(MyModule.machineCode).Trim() == retvalue.Substring(0, 24))
                            {
                                string strTestTimes = retkey.GetValue("TestTimes", "").ToString().Trim();
                                if (!string.IsNullOrEmpty(strTestTimes))
                                {
                                    MyModule.int_cishu = int.Parse(MyMc.Decrypt(strTestTimes));
                                }
                                else
                                {
                                    MyModule.int_cishu = 0;
                                }
                                // Reads the allowed count cached by the online branch, defaulting
                                // to 25 when it was never cached.
                                string strcanTestTimes = retkey.GetValue("CanTestTimes", "").ToString().Trim();
                                if (!string.IsNullOrEmpty(strcanTestTimes))
                                {
                                    MyModule.canint_cishu = int.Parse(MyMc.Decrypt(strcanTestTimes));
                                }
                                else
                                {
                                    MyModule.canint_cishu = 25;
                                }
                                // Only TestTimes is incremented and written back; CanTestTimes is
                                // read but not changed here.
                                MyModule.int_cishu++;
                                retkey.SetValue("TestTimes", MyMc.Encrypt(MyModule.int_cishu.ToString()));
                            }
                        }
                    }
                }
            }
            catch (Exception ex) { Paway.Windows.Forms.Frm_msg.show("提示!",ex.Message, 1);}
            // Also reached after the outer catch. Errors such as an empty machine code failing
            // inside getRNum are shown to the user and still yield true.
            return true;
        }

        /// <summary>
        /// 写入系统注册表
        /// </summary>
        /// <param name="reg">注册码</param>
        public void Reg_Write(string reg)
        {
            // The registry value and the ini entry always receive the same string.
            ini = new Ini(Application.StartupPath + "/config.ini");
            // A null or empty code clears both stored copies instead of saving a marker.
            if (string.IsNullOrEmpty(reg))
            {
                retkey.SetValue(KeyWord, "");
                ini.Writue("注册码", "zhucema", "");
                return;
            }
            // Edition marker chosen from the name's suffix. A name ending in neither leaves it
            // empty, so only the bare code is stored and the offline check in CheckReg rejects it.
            string username="";
            if (MyModule.SoftName.EndsWith("精简版")) { username = MyMc.Encrypt("王小明"); }
            if (MyModule.SoftName.EndsWith("通用版")) { username = MyMc.Encrypt("陈小红"); }
            // Example: a 24-character code and a marker of length k give a value of length 24 + k,
            // which CheckReg splits at position 24.
            retkey.SetValue(KeyWord, reg+username);
           ini.Writue("注册码", "zhucema", reg+ username);
        }

        /// <summary>
        /// Counts trial launches in HKEY_LOCAL_MACHINE\SOFTWARE\angel, value UseTime, and returns
        /// the count read before this launch is added.
        /// </summary>
        public int tishi() //提示未注册用户还可以使用多少次
        {
        int useTime=0;
            try
            {
                // If the key itself is missing, GetValue returns null and the int cast throws,
                // sending control to the first-run branch. A missing value under an existing key
                // returns the default 0 instead.
                useTime = (int)Microsoft.Win32.Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\angel", "UseTime", 0);
                Paway.Windows.Forms.Frm_msg.show("提示", "您现在使用的是试用版！您已经免费试用了" + useTime + "次", 1);
            }
            catch (Exception)
            {
                // Creates the counter at 0; writing under HKEY_LOCAL_MACHINE generally needs
                // administrator rights.
                Microsoft.Win32.Registry.SetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\angel", "UseTime", 0, Microsoft.Win32.RegistryValueKind.DWord);//第一次使用，设置注册表
                Paway.Windows.Forms.Frm_msg.show("提示", "欢迎新用户使用本软件", 1);
            }
            try
            {
                useTime = (int)Microsoft.Win32.Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\angel", "UseTime", 0);
                // Values 0 through 10 are incremented. Example: a stored 10 becomes 11 and 10 is
                // returned; on the next launch 11 stops counting and shows the registration form
                // modally.
                if (useTime < 11)
                {
                    int thisTime = useTime + 1;
                    // This overload infers the kind from the int and stores a DWORD.
                    Microsoft.Win32.Registry.SetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\angel", "UseTime", thisTime);
                    System.Diagnostics.Process.Start(url_taobao);

                }
                else
                {
                    Paway.Windows.Forms.Frm_msg.show("提示", "试用次数已超过10次，请注册！", 1);
                    System.Diagnostics.Process.Start(url_taobao);
                    Form4 form4 = new Form4();
                    form4.ShowDialog();
                    
                }
                return useTime;
            }
            catch (Exception ex)
            {
                // Any failure in the counting block returns 0.
                MessageBox.Show(ex.Message, "提示！"); return 0;
            }
        }

        /// <summary>
        /// Reads five hardware identifiers, strips everything except 1-9 and ASCII letters, and
        /// logs the cleaned values. It then keeps a middle slice of four of them, concatenates, and
        /// forces the result to exactly 24 characters.
        /// </summary>
        public string getMNum()//获取机器码
        {
            string getMNum = "";//生成的机器码
            try
            { 
                // The character class drops 0 as well as punctuation and spaces, so the code never
                // contains '0'.
                str_board = Regex.Replace(HardwareInfo.GetBoardID(), "[^1-9A-Za-z]", "");
                str_cpu = Regex.Replace(HardwareInfo.GetCPUSerialNumber(), "[^1-9A-Za-z]", "");
                // Discards the first 11 characters; a cleaned CPU id shorter than that throws, and
                // the whole method returns an empty string.
                str_cpu = str_cpu.Substring(11);
                str_disk = Regex.Replace(HardwareInfo.GetHardWareInof().Trim(), "[^1-9A-Za-z]", "");
                str_hard = Regex.Replace(HardwareInfo.GetSoundPNPID(), "[^1-9A-Za-z]", "");
                str_bios = Regex.Replace(HardwareInfo.GetBIOSSerialNumber(), "[^1-9A-Za-z]", "");
            
                // Each identifier is logged in 日志.ini, keyed by the current timestamp.
                Ini jizhi = new Ini(Application.StartupPath + "/日志.ini");//写入日志
                jizhi.Writue(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "主板编号", str_board);
                jizhi.Writue(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "CPU编号", str_cpu);
                jizhi.Writue(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "硬盘编号", str_disk);
                jizhi.Writue(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "声卡编号", str_hard);
                jizhi.Writue(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "BIOS编号", str_bios);

                // Takes a middle slice. Example: a 12-character board id gives start 12/3 - 1 = 3
                // and length 12/2 + 2 = 8, that is characters 3 to 10. Shorter ids, and disk ids
                // under 6 characters, are kept whole.
                if (str_board != "" && str_board.Length >= 3) { str_board = str_board.Substring(str_board.Length / 3 - 1, (str_board.Length / 2 + 2)); }
                if (str_disk != "" && str_disk.Length >= 6) { str_disk = str_disk.Substring(str_disk.Length / 3 - 2, (str_disk.Length / 2 + 2)); }
                // Sound and BIOS slices use length L/2 + 1: an 8-character id gives start 1 and
                // length 5.
                if (str_hard != "" && str_hard.Length >= 3) { str_hard = str_hard.Substring(str_hard.Length / 3 - 1, (str_hard.Length / 2 + 1)); }
                if (str_bios != "" && str_bios.Length >= 3) { str_bios = str_bios.Substring(str_bios.Length / 3 - 1, (str_bios.Length / 2 + 1)); }

                getMNum = str_board + str_cpu + str_disk + str_hard + str_bios;
                getMNum = getMNum.Replace(" ", "");
                getMNum = getMNum.Replace(".", "");
                // Example: 20 collected characters become "bbbb" plus those 20; 30 are cut to
                // their first 24.
                if (getMNum.Length < 24)
                {
                    getMNum = getMNum.PadLeft(24, 'b');
                }
                getMNum = getMNum.Substring(0, 24);
            }
            catch (Exception ex) { MessageBox.Show(ex.Message, "提示！"); getMNum = ""; }//获取错误则把机器码设置为空
            // An empty result makes getRNum throw when it reads the first character, which
            // CheckReg's outer handler reports.
            return getMNum;
           
        }
        /// <summary>
        /// Fills slots 1 to 126 with i % m + n, giving shifts from n to m + n - 1; with m = 9, n =
        /// 1 the shift ranges over 1 to 9.
        /// </summary>
        public void setIntCode()//设置对应数组的内容
        {
            for (int i = 1; i < intCode.Length; i++)
            {
                intCode[i] = i % m + n;//m和n任意一个正数，这两个数加密越复杂
            }
        }

        /// <summary>
        /// Adds each of the first 24 characters' code to intCode at that code and folds the sum
        /// back into a letter or digit. Example with m = 9, n = 1: 'A' (65) gets 65 % 9 + 1 = 3 and
        /// becomes 'D'.
        /// </summary>
        public string getRNum(string mnum) //获取机器码对应的注册码
        {
            // Rebuilt on each call so the current m and n apply; mnum must hold at least 24
            // characters.
            setIntCode();
            for (int i = 1; i < Charcode.Length; i++)//Charcode为机器码转换为字符的数组
            {
                Charcode[i] = System.Convert.ToChar(mnum.Substring(i - 1, 1));
            }
            for (int i = 1; i < intNumber.Length; i++)//总共得到24个数
            {
                intNumber[i] = intCode[System.Convert.ToInt32(Charcode[i])] + System.Convert.ToInt32(Charcode[i]);
            }
            string tmp = "";
            // Sums already in 48-57, 65-90 or 97-122 are used as is. Example: '9' (57) gets 57 % 9
            // + 1 = 4, and 61 falls to the last branch, giving 52, '4'.
            for (int i = 1; i < intNumber.Length; i++)//通过数字转换为注册码
            {
                if (intNumber[i] >= 48 && intNumber[i] <= 57)
                {
                    tmp += System.Convert.ToChar(intNumber[i]).ToString();
                }
                else if (intNumber[i] >= 65 && intNumber[i] <= 90)
                {
                    tmp += System.Convert.ToChar(intNumber[i]).ToString();
                }
                else if (intNumber[i] >= 97 && intNumber[i] <= 122)
                {
                    tmp += System.Convert.ToChar(intNumber[i]).ToString();
                }
                else if (intNumber[i] > 122)
                {
                    // Sums above 122 reach at most 131 for the two parameter sets, so subtracting
                    // 10 lands in 113-121, lowercase letters; 'z' (122) with shift 6 becomes 'v'.
                    tmp += System.Convert.ToChar(intNumber[i] - 10).ToString();
                }
                else
                {
                    // Remaining sums 58-64 drop to digits 49-55 and 91-96 to letters 82-87; sums
                    // below 48 cannot occur for characters from getMNum.
                    tmp += System.Convert.ToChar(intNumber[i] - 9).ToString();
                }
            }

            return tmp;
        }


        /// <summary>
        /// Same mapping as getRNum(string), but it reads the machine code itself. getMNum runs once
        /// per character, so each call queries the hardware and writes the log 24 times.
        /// </summary>
        public string getRNum()//获取机器码对应的注册码
        {
            setIntCode();
            for (int i = 1; i < Charcode.Length; i++)//Charcode为机器码转换为字符的数组
            {
                Charcode[i] = System.Convert.ToChar(getMNum().Substring(i - 1, 1));
            }
            for (int i = 1; i < intNumber.Length; i++)//总共得到24个数
            {
                intNumber[i] = intCode[System.Convert.ToInt32(Charcode[i])] + System.Convert.ToInt32(Charcode[i]);
            }
            string tmp = "";
            for (int i = 1; i < intNumber.Length; i++)//通过数字转换为注册码
            {
                if (intNumber[i] >= 48 && intNumber[i] <= 57)
                {
                    tmp += System.Convert.ToChar(intNumber[i]).ToString();
                }
                else if (intNumber[i] >= 65 && intNumber[i] <= 90)
                {
                    tmp += System.Convert.ToChar(intNumber[i]).ToString();
                }
                else if (intNumber[i] >= 97 && intNumber[i] <= 122)
                {
                    tmp += System.Convert.ToChar(intNumber[i]).ToString();
                }
                else if (intNumber[i] > 122)
                {
                    tmp += System.Convert.ToChar(intNumber[i] - 10).ToString();
                }
                else
                {
                    tmp += System.Convert.ToChar(intNumber[i] - 9).ToString();
                }
            }

            return tmp;
        }
        
    }
}
