using System.Reflection;
using DalvoDex.overlay.utils;

namespace DalvoDex.Tests
{
    /// <summary>
    /// Points TenUtils' startup folder (where the program keeps its data files) at a test folder.
    /// </summary>
    public static class Startup
    {
        public static void setPath(string path)
        {
            typeof(TenUtils).GetField("execPath", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, path);
        }
    }
}
