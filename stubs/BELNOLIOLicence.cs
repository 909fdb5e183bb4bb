// Stand-in for BELNOLIO.License.BELNOLIOLicence, the maker's licence service, which can't be had.
// It always refuses: there is no key, no setting and no way past it.
namespace BELNOLIO.License
{
    public class BELNOLIOLicence
    {
        public class AppInfo
        {
            public string appname;
            public string users;
            public string version;
        }

        public BELNOLIOLicence(string path)
        {
            App = new AppInfo();
        }

        public AppInfo App { get; private set; }

        public bool Validate()
        {
            return false;
        }
    }
}
