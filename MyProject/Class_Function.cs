/*
 * Reads and writes settings in config.ini beside the exe, and keeps pictures in a folder there.
 * Each read or write builds a fresh Ini, so every call rereads or rewrites the whole file and
 * nothing is cached between calls. The typed readers sit on a string reader that puts a default in
 * place of a missing or empty value. The four-argument overloads first try a second section. The
 * dialog helpers show a font, colour or file picker, store the choice, then apply it to the given
 * control.
 */
namespace MyProject
{
    using System;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;

    /// <summary>
    /// Settings helpers over config.ini in the program's folder (the folder of the exe, where
    /// SoftReg opens it), and the picture store, a folder there that keeps one picture per (id, name).
    /// </summary>
    public class Class_Function
    {
        /// <summary>
        /// AlignCodes and Aligns are parallel arrays: the code at index i stands for the alignment
        /// at the same index, so "中中" at 4 maps to MiddleCenter. Both must keep nine entries in the
        /// same order.
        /// </summary>
        private static readonly string[] AlignCodes = { "上左", "上中", "上右", "中左", "中中", "中右", "下左", "下中", "下右" };
        private static readonly ContentAlignment[] Aligns =
        {
            ContentAlignment.TopLeft, ContentAlignment.TopCenter, ContentAlignment.TopRight,
            ContentAlignment.MiddleLeft, ContentAlignment.MiddleCenter, ContentAlignment.MiddleRight,
            ContentAlignment.BottomLeft, ContentAlignment.BottomCenter, ContentAlignment.BottomRight
        };

        /// <summary>
        /// The path is absolute, so the current working directory has no effect on which file is
        /// used.
        /// </summary>
        private static Ini Config()
        {
            return new Ini(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config.ini"));
        }

        public static void WriteIni(string section, string key, string value)
        {
            Config().Writue(section, key, value);
        }

        /// <summary>
        /// The stored value, or the default string when there is none.
        /// </summary>
        private static string ReadIni(string section, string key, string str_default)
        {
            string value = Config().ReadValue(section, key);
            // An empty value counts as missing, so a key written as "key=" reads back as the
            // default.
            return string.IsNullOrEmpty(value) ? str_default : value;
        }

        public static int ReadIniInt(string section, string key, string str_default)
        {
            // The default also goes through int.Parse, so it must be a numeric string. A stored
            // non-numeric value throws FormatException.
            return int.Parse(ReadIni(section, key, str_default));
        }

        public static Color ReadIniColor(string section, string key, string str_default)
        {
            // The invariant form matches what SetColor writes with ConvertToInvariantString, so a
            // stored colour reads back the same on any culture.
            return (Color)new ColorConverter().ConvertFromInvariantString(ReadIni(section, key, str_default));
        }

        public static Font ReadIniFont(string section, string key, string str_default)
        {
            return (Font)new FontConverter().ConvertFromInvariantString(ReadIni(section, key, str_default));
        }

        /// <summary>
        /// The value from [section], else from [fallbackSection], where older versions stored it,
        /// parsed; else the default.
        /// </summary>
        private static T ReadIni<T>(string section, string key, string fallbackSection, T t_default, Func<string, T> parse)
        {
            string value = ReadIniFallback(section, key, fallbackSection);
            // Unlike the string-default readers, the typed default is returned as it is. parse
            // runs only on a non-empty stored value.
            return string.IsNullOrEmpty(value) ? t_default : parse(value);
        }

        private static string ReadIniFallback(string section, string key, string fallbackSection)
        {
            string value = Config().ReadValue(section, key);
            // The fallback section is read only when the primary value is missing or empty. If
            // both sections hold the key, the primary wins.
            return string.IsNullOrEmpty(value) ? Config().ReadValue(fallbackSection, key) : value;
        }

        public static int ReadIniInt(string section, string key, string fallbackSection, int int_default)
        {
            return ReadIni(section, key, fallbackSection, int_default, int.Parse);
        }

        public static Color ReadIniColor(string section, string key, string fallbackSection, Color color_default)
        {
            return ReadIni(section, key, fallbackSection, color_default, value => (Color)new ColorConverter().ConvertFromInvariantString(value));
        }

        public static Font ReadIniFont(string section, string key, string fallbackSection, Font font_default)
        {
            return ReadIni(section, key, fallbackSection, font_default, value => (Font)new FontConverter().ConvertFromInvariantString(value));
        }

        /// <summary>
        /// Reads back the codes that the alignment menu writes; an unknown code gives the default.
        /// </summary>
        public static ContentAlignment ReadIniTextAlign(string section, string key, string fallbackSection, ContentAlignment align_default)
        {
            // IndexOf matches the whole string exactly, so any text beyond the two characters
            // gives -1 and the default. For example, "下右" gives index 8, which is BottomRight.
            int index = Array.IndexOf(AlignCodes, ReadIniFallback(section, key, fallbackSection));
            return index < 0 ? align_default : Aligns[index];
        }

        public static void SetFont(string section, string key, Control control)
        {
            FontDialog dialog = new FontDialog();
            // Seeding the dialog with the current font makes it open on what the control already
            // shows.
            dialog.Font = control.Font;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // The font is stored before it is applied, in the invariant form that ReadIniFont
                // parses back.
                WriteIni(section, key, new FontConverter().ConvertToInvariantString(dialog.Font));
                control.Font = dialog.Font;
            }
        }

        /// <summary>
        /// A 背景颜色 key colours the control's background, any other its text.
        /// </summary>
        public static bool SetColor(string section, string key, Control control)
        {
            ColorDialog dialog = new ColorDialog();
            // On cancel, neither the file nor the control changes, and false tells the caller that
            // nothing was chosen.
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return false;
            }
            WriteIni(section, key, new ColorConverter().ConvertToInvariantString(dialog.Color));
            // The comparison is exact and case-sensitive, so any other key string sets ForeColor.
            if (key == "背景颜色")
            {
                control.BackColor = dialog.Color;
            }
            else
            {
                control.ForeColor = dialog.Color;
            }
            return true;
        }

        private static string PhotoPath(string id, string name)
        {
            // id and name are joined with no separator and no extension. For example, ("3",
            // "背景图片") gives 图片\3背景图片.
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "图片", id + name);
        }

        /// <summary>
        /// The stored picture, or null. It is read into memory so the file stays free to replace.
        /// </summary>
        public static Image GetPhoto(string id, string name)
        {
            string path = PhotoPath(id, name);
            // GDI+ needs an image's stream to stay open for the image's lifetime, so the
            // MemoryStream is left undisposed. A missing file gives null rather than an exception.
            return File.Exists(path) ? Image.FromStream(new MemoryStream(File.ReadAllBytes(path))) : null;
        }

        public static bool SetPhoto(Control control, string id, string name)
        {
            // When there is no stored picture, the control keeps its current background and the
            // caller gets false.
            Image image = GetPhoto(id, name);
            if (image == null)
            {
                return false;
            }
            control.BackgroundImage = image;
            return true;
        }

        public static bool ChangePhoto(Control control, string id, string name)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "图片|*.png;*.jpg;*.jpeg;*.bmp;*.gif";
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return false;
            }
            string path = PhotoPath(id, name);
            // This creates the picture folder on the first save. It does nothing if the folder
            // already exists.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            // Overwriting succeeds because GetPhoto never keeps the stored file open.
            File.Copy(dialog.FileName, path, true);
            // Reloading from the stored copy makes the control show exactly what later loads will
            // read.
            return SetPhoto(control, id, name);
        }

        public static void SetNullImage(Control control, string id, string name, bool bool_value)
        {
            string path = PhotoPath(id, name);
            if (File.Exists(path))
            {
                // The guard skips deleting a file that isn't there. The control is cleared either
                // way.
                File.Delete(path);
            }
            control.BackgroundImage = null;
        }
    }
}
