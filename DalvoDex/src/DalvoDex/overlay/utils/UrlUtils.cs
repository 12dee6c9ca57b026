using System.Text;
using System.Web;
using Quarivex.lib.lib2ch;

namespace DalvoDex.overlay.utils
{
    /// <summary>
    /// URL・HTMLのエスケープ
    /// </summary>
    public static class UrlUtils
    {
        public static string htmlSanitise(string str)
        {
            if (str == null)
            {
                return null;
            }
            return str.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;").Replace("'", "&#39;");
        }

        public static string htmlUnsanitise(string str)
        {
            return HttpUtils.htmlUnsanitise(str);
        }

        public static string UrlEncode(string str)
        {
            return HttpUtility.UrlEncode(str, Encoding.UTF8);
        }
    }
}
