namespace pConOrderImport
{
    public static class AssemblyInfo
    {
        public static string Version
        {
            get { return typeof(AssemblyInfo).Assembly.GetName().Version.ToString(); }
        }
    }
}
