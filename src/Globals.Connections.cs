namespace pConOrderImport
{
    public partial class Globals
    {
        /// <summary>
        /// The connections GetConnectionString can be asked for; the program uses none yet.
        /// </summary>
        public enum Connections
        {
        }
    }
}
