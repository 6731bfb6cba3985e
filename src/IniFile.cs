using System;
using System.Collections.Generic;
using System.IO;

namespace SlimIni
{
    /// <summary>
    /// A settings file in INI format, written in managed code.
    /// </summary>
    public class IniFile
    {
        string Path;
        public IniFile(string INIPath)
        {
            Path = INIPath;
        }
        /// <summary>
        /// Sets Key=Value under [Section], creating the file when missing. The value of a key that
        /// is already there is replaced; a missing key is added at the end of its section, and a
        /// missing section at the end of the file. Every other line is kept.
        /// </summary>
        public void IniWriteValue(string Section, string Key, string Value)
        {
            List<string> lines = File.Exists(Path) ? new List<string>(File.ReadAllLines(Path)) : new List<string>();
            int insertAt = -1;
            for (int i = 0; i < lines.Count; i++)
            {
                string line = lines[i].Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    // The next section ends the one that was found.
                    if (insertAt >= 0) break;
                    if (string.Equals(line.Substring(1, line.Length - 2).Trim(), Section, StringComparison.OrdinalIgnoreCase)) insertAt = i + 1;
                }
                else if (insertAt >= 0 && line != "")
                {
                    int eq = line.IndexOf('=');
                    if (eq > 0 && string.Equals(line.Substring(0, eq).Trim(), Key, StringComparison.OrdinalIgnoreCase))
                    {
                        lines[i] = Key + "=" + Value;
                        File.WriteAllLines(Path, lines);
                        return;
                    }
                    insertAt = i + 1;
                }
            }
            if (insertAt < 0)
            {
                lines.Add("[" + Section + "]");
                insertAt = lines.Count;
            }
            lines.Insert(insertAt, Key + "=" + Value);
            File.WriteAllLines(Path, lines);
        }
    }
}
