// Stand-in for the file helpers of the maker's library BELNOLIOCommonClasses, which can't be had.
using System;
using System.IO;
using BELNOLIOCommonClasses.Logging;

namespace BELNOLIOCommonClasses.Helpers
{
    public class FileSystemHelper
    {
        /// <summary>
        /// Deletes the files in the folders, and below them, created before the date. A missing folder
        /// is passed over.
        /// </summary>
        public static void FileRemoveByCreationDate(DateTime date, string[] folders)
        {
            foreach (var folder in folders)
            {
                if (!Directory.Exists(folder))
                    continue;

                foreach (var file in Directory.GetFiles(folder, "*", SearchOption.AllDirectories))
                {
                    if (File.GetCreationTime(file) < date)
                    {
                        LogController.Log.Debug("Tar bort " + file);
                        File.Delete(file);
                    }
                }
            }
        }
    }
}

namespace BELNOLIOCommonClasses.Utils
{
    public class FilePrivileges
    {
        /// <summary>
        /// Makes the file or folder writable for the user.
        /// </summary>
        public static void EnsureUserAccess(string path)
        {
            File.SetAttributes(path, File.GetAttributes(path) & ~FileAttributes.ReadOnly);
        }
    }
}

namespace BELNOLIOCommonClasses
{
    public class EnvInfo
    {
        public static void Add(string name, string value)
        {
            LogController.Log.Info(name + ": " + value);
        }
    }
}
