/*
 * Holds the one cookie container that every NicoLive instance shares after a successful login.
 */
namespace DalvoDex.overlay.NicoLiveAPI
{
    using System.Net;

    public class CookieControl
    {
        public static CookieContainer nicoCookie { get; set; }
    }
}
