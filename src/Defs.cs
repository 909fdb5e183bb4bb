namespace pConOrderImport
{
    public static class Defs
    {
        /// <summary>
        /// The data folder's name under the company folder.
        /// </summary>
        public const string FolderName = "pConOrderImport";

        public const string SettingsFilename = "settings.xml";

        public enum ApplicationFolders
        {
            Logs,
        }

        public static string GetFolderName(ApplicationFolders folder)
        {
            return folder.ToString();
        }
    }
}
