namespace MyProject
{
    using System.Collections.Generic;
    using System.IO;
    using System.Text;

    /// <summary>
    /// A plain UTF-8 INI file: [section] lines, each followed by its key=value lines.
    /// </summary>
    public class Ini
    {
        private string path;

        public Ini(string path)
        {
            this.path = path;
        }

        /// <summary>
        /// The value, or an empty string when the section or the key is missing.
        /// </summary>
        public string ReadValue(string section, string key)
        {
            List<string> lines = this.Lines();
            int end;
            int index = Find(lines, section, key, out end);
            return index < 0 ? "" : lines[index].Substring(lines[index].IndexOf('=') + 1).Trim();
        }

        public void Writue(string section, string key, string value)
        {
            List<string> lines = this.Lines();
            int end;
            int index = Find(lines, section, key, out end);
            if (index >= 0)
            {
                lines[index] = key + "=" + value;
            }
            else
            {
                if (end < 0)
                {
                    lines.Add("[" + section + "]");
                    end = lines.Count;
                }
                lines.Insert(end, key + "=" + value);
            }
            File.WriteAllLines(this.path, lines, new UTF8Encoding(false));
        }

        private List<string> Lines()
        {
            return File.Exists(this.path) ? new List<string>(File.ReadAllLines(this.path, Encoding.UTF8)) : new List<string>();
        }

        /// <summary>
        /// The key's line in the section, or -1; end is the line after the section's last entry,
        /// or -1 when there is no such section.
        /// </summary>
        private static int Find(List<string> lines, string section, string key, out int end)
        {
            end = -1;
            bool inside = false;
            for (int i = 0; i < lines.Count; i++)
            {
                string line = lines[i].Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    inside = line.Substring(1, line.Length - 2) == section;
                }
                else if (inside && line != "")
                {
                    int equals = line.IndexOf('=');
                    if (equals > 0 && line.Substring(0, equals).Trim() == key)
                    {
                        return i;
                    }
                }
                if (inside && line != "")
                {
                    end = i + 1;
                }
            }
            return -1;
        }
    }
}
