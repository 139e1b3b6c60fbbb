// Stand-in for the maker's Obremex.Framework.WebServiceCaller and the vendor's sign-in and
// licence service behind it, which can't be reached. It contacts no host and always refuses.
using System.Collections.Generic;

namespace Obremex.Framework.WebServiceCaller
{
    public class User
    {
        public static readonly User Instance = new User();

        public List<string> listHost = new List<string>();

        // There is no proxy to turn on, since no request is ever sent.
        public void EnableIEProxy()
        {
        }

        // No host answers.
        public bool Init()
        {
            return false;
        }

        public string Login(string loginName, string password, string productCode)
        {
            return "";
        }

        public bool UpdateLicenseCode(string productCode, string licenseType, string licenseCode)
        {
            return false;
        }

        public string WSCall(bool flag, string service, string param, string extra)
        {
            return "";
        }
    }
}
