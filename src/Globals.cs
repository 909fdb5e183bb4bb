/*
 * Holds process-wide state for the order import: a lazily created shared instance, the license,
 * settings, connection strings and the data folder. The data folder is the DataPath setting, or,
 * when that is empty, VismaPath combined with a fixed folder name, and the license and settings
 * files are resolved inside it. Settings returns null until Load has run, and VismaPath must be
 * set before any path is resolved while DataPath is empty.
 */
using System;
using System.Collections.Generic;

using System.Globalization;
using System.IO;

using System.Windows.Forms;

using System.Data.SqlClient;
using pConOrderImport.DataTypes;
using BELNOLIO.License;
using BELNOLIOCommonClasses;
using BELNOLIOCommonClasses.Logging;
using BELNOLIOCommonClasses.Helpers;
using BELNOLIOCommonClasses.Utils;


namespace pConOrderImport
{
    public partial class Globals
    {
        #region Singleton

        static Globals instance;

        static CultureInfo chosenculture;

        public static Globals Instance
        {
            get
            {
                // Created on first read, but the public constructor also lets callers make
                // separate instances with their own settings and license.
                if (instance == null)
                    instance = new Globals();

                return instance;
            }
        }

        public Globals()
        {
        }
        #endregion

        private BELNOLIOLicence license;

        private AppSettings settings;

        public BELNOLIOLicence License
        {
            get
            {
                if (license == null)
                {
                    // Read from license.xml in the data folder once, then cached along with the
                    // app name and version set here.
                    license = new BELNOLIOLicence(GetCommonDataFile("license.xml"));
                    license.App.appname = "Brasazo OrderImport";
                    license.App.version = AssemblyInfo.Version;
                }
                return license;
            }
        }
        #region Public methods

        public string VismaPath { get; set; }

        public AppSettings Settings
        {
            get
            {
                return settings;
            }
        }

        public Dictionary<Globals.Connections, string> ConnectionStrings { get; set; }

        public static string GetProfileFolder()
        {
            return Instance.GetCommonDataDir();
        }

        public static string GetDateTimeFormat()
        {
            // Two-digit day, month and year separated by dashes.
            return "dd-MM-yy";
        }

        public static CultureInfo GetCulture()
        {
            // Cached after the first call, so every caller shares the same culture object.
            if (chosenculture == null)
                chosenculture = CultureInfo.GetCultureInfo("NL-BE");

            return chosenculture;
        }

        public static void ValidateLicense()
        {
            try
            {
                // The invalid-license exception thrown here is also caught below, so callers
                // always get a fresh exception with only the generic message.
                if (!GetLicense().Validate())
                {
                    LogController.Instance.ItemError("Ogiltlig licens");
                    throw new Exception("Invalid license");
                }

            }
            catch (Exception e)
            {
                LogController.Instance.ItemError("Licensuppdatering misslyckades", e);
                throw new Exception("Invalid license");
            }
        }

        #endregion


        public string GetCommonDataDir()
        {
            // With DataPath empty and VismaPath "C:\Co", the result is "C:\Co" joined with
            // Defs.FolderName.
            if (pConOrderImport.Properties.Settings.Default.DataPath == string.Empty)
            {
                return Path.Combine(VismaPath, Defs.FolderName);
            }

            return pConOrderImport.Properties.Settings.Default.DataPath;
        }

        public void Save()
        {
            SaveSettings();
        }

        public void Load()
        {
            LoadSettings();
            // Overwrites whatever company path the settings file held with the current VismaPath.
            settings.CompanyPath = VismaPath;
        }

        public string GetConnectionString(Globals.Connections conn)
        {
            // Built on the first lookup only; a key that GenerateConnStrings does not add makes
            // the indexer throw KeyNotFoundException.
            if (ConnectionStrings == null)
            {
                ConnectionStrings = new Dictionary<Globals.Connections, string>();
                GenerateConnStrings();
            }

            return ConnectionStrings[conn];
        }


        public void GenerateConnStrings()
        {
        }
        #region Private methods


        private static BELNOLIOLicence GetLicense()
        {
            // Builds a new license from the data folder on every call, with fixed app details,
            // separate from the cached License property.
            return new BELNOLIOLicence(Instance.GetCommonDataDir())
            {
                App =
                {
                    appname = "SimpleVA",
                    users = "1",
                    version = "3.0"
                }
            };
        }

        private void SaveSettings()
        {
            string filename = GetCommonDataFile(Defs.SettingsFilename);

            string folder = Path.GetDirectoryName(filename);
            // Creation errors are swallowed, so a missing folder surfaces when the XML is written
            // below.
            if (!Directory.Exists(folder))
            {
                try
                {
                    Directory.CreateDirectory(folder);
                    FilePrivileges.EnsureUserAccess(folder);
                }
                catch { }
            }

            AppSettings.SerializeToXML(Settings, filename);
            // Run after each write so the file stays accessible to other users.
            FilePrivileges.EnsureUserAccess(filename);
        }

        private void LoadSettings()
        {
            string filename = GetCommonDataFile(Defs.SettingsFilename);
            // Cleared first so a failed read yields defaults instead of keeping earlier settings.
            settings = null;

            try
            {
                settings = AppSettings.DeserializeFromXML(filename);
                EnvInfo.Add("Prefs File", filename);
            }
            catch (Exception ex)
            {
                LogController.Instance.NewMessage("Inläsningsfel: " + ex.Message);
            }

            // A missing or unreadable file only logs a message and falls back to default settings.
            if (settings == null)
                settings = new AppSettings();
        }

        string GetCommonDataFile(string filename)
        {
            // Takes a bare file name and places it in the data folder.
            return Path.Combine(GetCommonDataDir(), filename);
        }

        #endregion
    }
}
