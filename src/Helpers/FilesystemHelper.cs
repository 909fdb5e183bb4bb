/*
 * Builds the paths the program uses: a log file under the common data folder, and import and
 * export subfolders under a work folder held in a static field. SetWorkFolder must be called
 * before the folder getters, structure creation, moves or cleanup, since they all start from that
 * field. The move and copy helpers create the target folder, replace any file of the same name
 * there, log source and target, and log then rethrow any error.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using BELNOLIOCommonClasses.Logging;

namespace pConOrderImport.Helpers
{
    public class FilesystemHelper
    {
        /// <summary>
        /// Empty until SetWorkFolder is called; while empty, the paths come out as for example
        /// "\import\behandlade".
        /// </summary>
        static string workfolder = String.Empty;

        public static string GetDefaultLogFilename()
        {
            var folder = GetApplicationFolder(Defs.ApplicationFolders.Logs);
            var name = "log.txt";
            return Path.Combine(folder, name);
        }

        public static string GetExecutingFolder()
        {
            // CodeBase is a file URI, so Uri.LocalPath turns it into a file path before the folder
            // is taken.
            Uri uriapp = new Uri(Assembly.GetExecutingAssembly().CodeBase);
            string apppath = Path.GetDirectoryName(uriapp.LocalPath);
            return apppath;
        }

        public static string GetProfileFolder(string profile)
        {
            return Globals.GetProfileFolder() + @"\" + profile;
        }

        public static string GetWorkFolder()
        {
            return workfolder;
        }

        public static void SetWorkFolder(string folder)
        {
            LogController.Instance.AddEventDebug("SetWorkFolder", "Changes workfolder to: " + folder);
            workfolder = folder;
        }

        public enum ExportWorkFolders
        {
            Skickat,
            Felaktiga,
            Skickas,
            Omvandlas,
            Omvandlade,
            EjSkickat,
            Obehandlade,
        }

        public enum ImportWorkFolders
        {
            Behandlade,
            Felaktiga,
            Hamtas,
            Obehandlade,
            Omvandlade,
            Aborted,
        }

        /// <summary>
        /// Maps each export value to a subfolder of the work folder's export folder, with EjSkickat
        /// mapping to "ej_skickade". Every enum member has a case, so the default only throws for a
        /// value outside the enum.
        /// </summary>
        public static string GetExportFolder(ExportWorkFolders wf)
        {
            String appfolder = GetWorkFolder();

            switch (wf)
            {
                case ExportWorkFolders.Felaktiga:
                    return appfolder + @"\export\felaktiga";
                case ExportWorkFolders.Obehandlade:
                    return appfolder + @"\export\obehandlade";
                case ExportWorkFolders.Omvandlade:
                    return appfolder + @"\export\omvandlade";
                case ExportWorkFolders.Omvandlas:
                    return appfolder + @"\export\omvandlas";
                case ExportWorkFolders.Skickas:
                    return appfolder + @"\export\skickas";
                case ExportWorkFolders.Skickat:
                    return appfolder + @"\export\skickat";
                case ExportWorkFolders.EjSkickat:
                    return appfolder + @"\export\ej_skickade";
                default:
                    throw new Exception("Not yet implemented folder:  " + wf.ToString());

            }
        }

        /// <summary>
        /// Maps each import value to a subfolder of the work folder's import folder, with Aborted
        /// mapping to "avbrutna". Every enum member has a case, so the default only throws for a
        /// value outside the enum.
        /// </summary>
        public static string GetImportFolder(ImportWorkFolders wf)
        {
            String appfolder = GetWorkFolder();

            switch (wf)
            {
                case ImportWorkFolders.Behandlade:
                    return appfolder + @"\import\behandlade";
                case ImportWorkFolders.Felaktiga:
                    return appfolder + @"\import\felaktiga";
                case ImportWorkFolders.Hamtas:
                    return appfolder + @"\import\hamtas";
                case ImportWorkFolders.Obehandlade:
                    return appfolder + @"\import\obehandlade";
                case ImportWorkFolders.Omvandlade:
                    return appfolder + @"\import\omvandlade";
                case ImportWorkFolders.Aborted:
                    return appfolder + @"\import\avbrutna";
                default:
                    throw new Exception("Not yet implemented folder:  " + wf.ToString());
            }
        }

        /// <summary>
        /// Creates the import and export roots plus only some subfolders: import behandlade,
        /// felaktiga and obehandlade, and export felaktiga, skickas and skickat. The remaining
        /// folders are made on demand by the move and copy helpers.
        /// </summary>
        public static void CreateProfileFileStructure()
        {
            String appfolder = GetWorkFolder();

            // Skapa mappstrukturen "import" och "export"
            //          "................."  "skickat", "felaktiga", "obehandlade"


            string[] filenames = new string[]
                                     {
                                         appfolder + @"\import",
                                         GetImportFolder(ImportWorkFolders.Behandlade),
                                         GetImportFolder(ImportWorkFolders.Felaktiga),
                                         GetImportFolder(ImportWorkFolders.Obehandlade),
                                         appfolder + @"\export",
                                         GetExportFolder(ExportWorkFolders.Felaktiga),
                                         GetExportFolder(ExportWorkFolders.Skickas),
                                         GetExportFolder(ExportWorkFolders.Skickat),
                                     };

            foreach (string filename in filenames)
            {
                if (!Directory.Exists(filename))
                {
                    Directory.CreateDirectory(filename);
                }
            }


        }

        /// <summary>
        /// Moves a file into an export folder under its own file name. Any existing file of that
        /// name is deleted first, because File.Move fails when the target exists.
        /// </summary>
        public static void MoveToFolder(string filetosend, ExportWorkFolders topath)
        {
            try
            {
                string tofilename = GetExportFolder(topath);

                if (!Directory.Exists(tofilename))
                {
                    Directory.CreateDirectory(tofilename);
                }

                tofilename = Path.Combine(tofilename, Path.GetFileName(filetosend));

                if (File.Exists(tofilename)) { File.Delete(tofilename); }
                LogController.Log.Debug("-- Moving --");
                LogController.Log.Debug(filetosend);
                LogController.Log.Debug(tofilename);
                File.Move(filetosend, tofilename);
            }
            catch (Exception exc)
            {
                LogController.Log.Debug("MoveToFolder", exc);
                throw;
            }
        }

        /// <summary>
        /// Import counterpart of the move above, with the same delete-then-move step. The target
        /// path is joined with a backslash.
        /// </summary>
        public static void MoveToFolder(string filetosend, ImportWorkFolders topath)
        {
            try
            {
                string tofilename = GetImportFolder(topath);

                if (!Directory.Exists(tofilename))
                {
                    Directory.CreateDirectory(tofilename);
                }

                tofilename = tofilename + @"\" + Path.GetFileName(filetosend);
                LogController.Log.Debug(String.Format("Flyttar fil {0:s} till {1:s}", filetosend, tofilename));
                if (File.Exists(tofilename))
                {
                    LogController.Log.Debug(String.Format("Tar bort fil {0:s}", tofilename));
                    File.Delete(tofilename);
                }
                LogController.Log.Debug("-- Moving --");
                LogController.Log.Debug(filetosend);
                LogController.Log.Debug(tofilename);
                File.Move(filetosend, tofilename);
            }
            catch (Exception exc)
            {
                LogController.Log.Debug("MoveToFolder", exc);
                throw;
            }
        }

        /// <summary>
        /// Copies a file into an export folder under a new name, replacing any file already there;
        /// the source stays in place. CreateDirectory does nothing when the folder exists, so no
        /// check is needed.
        /// </summary>
        public static void CopyTempFileToFolder(string filetosend, string newname, ExportWorkFolders topath)
        {
            try
            {
                string tofilename = GetExportFolder(topath);
                Directory.CreateDirectory(tofilename);
                tofilename = tofilename + @"\" + newname;
                if (File.Exists(tofilename)) { File.Delete(tofilename); }
                LogController.Log.Debug("-- Copying --");
                LogController.Log.Debug(filetosend);
                LogController.Log.Debug(tofilename);
                File.Copy(filetosend, tofilename);
            }
            catch (Exception exc)
            {
                LogController.Log.Debug("CopyTempFileToFolder", exc);
                throw;
            }
        }

        /// <summary>
        /// Same steps as CopyTempFileToFolder, but the file is moved, so the source is gone
        /// afterwards.
        /// </summary>
        public static void MoveTempFileToFolder(string filetosend, string newname, ExportWorkFolders topath)
        {
            try
            {
                string tofilename = GetExportFolder(topath);
                Directory.CreateDirectory(tofilename);
                tofilename = tofilename + @"\" + newname;
                if (File.Exists(tofilename)) { File.Delete(tofilename); }
                LogController.Log.Debug("-- Moving --");
                LogController.Log.Debug(filetosend);
                LogController.Log.Debug(tofilename);
                File.Move(filetosend, tofilename);
            }
            catch (Exception exc)
            {
                LogController.Log.Debug("MoveTempFileToFolder", exc);
                throw;
            }
        }



        /// <summary>
        /// Only Logs is handled, giving the common data folder joined with the name from
        /// Defs.GetFolderName; any other value throws NotImplementedException.
        /// </summary>
        internal static string GetApplicationFolder(Defs.ApplicationFolders folder)
        {
            switch (folder)
            {
                case Defs.ApplicationFolders.Logs:
                    return Path.Combine(Globals.Instance.GetCommonDataDir(), Defs.GetFolderName(folder));
                default:
                    throw new NotImplementedException("GetApplicationFolder is not implemented for " + folder.ToString());
            }
        }

        /// <summary>
        /// Deletes files under import and export whose creation date is older than the configured
        /// age; a setting of 0 turns this off.
        /// </summary>
        internal static void CleanUpFiles()
        {
            if (Properties.Settings.Default.MaxFileAgeInDays == 0)
            {
                return;
            }
            LogController.Log.Info("Rensar gamla filer");

            // The sign is dropped, so a setting of -30 or 30 both give a cutoff 30 days before
            // now.
            var filter_date = DateTime.Now.AddDays(-1 * Math.Abs(Properties.Settings.Default.MaxFileAgeInDays));

            var appfolder = GetWorkFolder();
            var folders = new string[] {
                appfolder + @"\import",
                appfolder + @"\export"
            };

            BELNOLIOCommonClasses.Helpers.FileSystemHelper.FileRemoveByCreationDate(filter_date, folders);
        }
    }
}
