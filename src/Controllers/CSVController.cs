using System;
using System.IO;
using System.Linq;
using System.Text;

namespace pConOrderImport.Controllers
{
    public static class CSVController
    {
        /// <summary>
        /// The first line holds the column names. Each line after it is handed to callback with its
        /// line number in the file, the column names and its values.
        /// </summary>
        public static void Load(string filename, Action<int, string[], string[]> callback, Encoding encoding)
        {
            var lines = File.ReadAllLines(filename, encoding);
            var columns = Split(lines.FirstOrDefault() ?? String.Empty);
            for (int i = 1; i < lines.Length; i++)
            {
                callback(i + 1, columns, Split(lines[i]));
            }
        }

        /// <summary>
        /// Fields are separated by semicolons; surrounding double quotes are removed.
        /// </summary>
        static string[] Split(string line)
        {
            return line.Split(';').Select(v => v.Trim('"')).ToArray();
        }
    }
}
