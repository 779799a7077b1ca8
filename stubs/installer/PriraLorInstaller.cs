// Stand-in for the product's installer: it creates the registry keys that the program opens and
// never creates. Run by run.sh (compiled with mcs) and by the tests' setup.
using Microsoft.Win32;

namespace PriraLor
{
    public static class PriraLorInstaller
    {
        public static void Install()
        {
            string[] subKeys = { "Settings", "WindowStates", "DefaultWindowStates", "User Commands",
                                 "TL1Monitor History", "CustomMsg Filter" };
            foreach (string subKey in subKeys)
            {
                Registry.CurrentUser.CreateSubKey("Software\\Jalvemex\\PriraLor 2.1.4\\" + subKey).Close();
            }
        }

        public static void Main()
        {
            Install();
        }
    }
}
