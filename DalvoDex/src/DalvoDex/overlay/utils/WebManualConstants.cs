/*
 * Holds fourteen web manual page locations as string constants: the main manual, the main page,
 * ten application-setting pages, and the realive and history control pages.
 */
namespace DalvoDex.overlay.utils
{
    public class WebManualConstants
    {
        /// <summary>
        /// Being const, each value is compiled into every calling assembly, so changing one
        /// requires rebuilding the callers.
        /// </summary>
        public const string URI_MANUAL_MAIN       = "http://manual.example/overlay_manual_main";
        public const string URI_MANUAL_MAINPAGE   = "http://manual.example/overlay_manual6";
        /// <summary>
        /// APPSET1 through APPSET10 point in order to consecutive numbered sub-pages of one manual
        /// section.
        /// </summary>
        public const string URI_MANUAL_APPSET1    = "http://manual.example/overlay_manual5_1";
	    public const string URI_MANUAL_APPSET2    = "http://manual.example/overlay_manual5_2";
	    public const string URI_MANUAL_APPSET3    = "http://manual.example/overlay_manual5_3";
	    public const string URI_MANUAL_APPSET4    = "http://manual.example/overlay_manual5_4";
	    public const string URI_MANUAL_APPSET5    = "http://manual.example/overlay_manual5_5";
	    public const string URI_MANUAL_APPSET6    = "http://manual.example/overlay_manual5_6";
	    public const string URI_MANUAL_APPSET7    = "http://manual.example/overlay_manual5_7";
	    public const string URI_MANUAL_APPSET8    = "http://manual.example/overlay_manual5_8";
	    public const string URI_MANUAL_APPSET9    = "http://manual.example/overlay_manual5_9";
	    public const string URI_MANUAL_APPSET10   = "http://manual.example/overlay_manual5_10";
	    public const string URI_MANUAL_REALIVECONTROL = "http://manual.example/overlay_manual7_2";
	    public const string URI_MANUAL_HISTORYCONTROL = "http://manual.example/overlay_manual8";
    }
}
