// Stand-in for the maker's advertising control DalvoDex.share.advertise (TCAdsenseControl):
// an empty panel that shows no ads and fetches nothing.
using System.Windows.Forms;

namespace DalvoDex.share.advertise
{
    public class TCAdsenseControl : UserControl
    {
        public AdsenseWorker adsenseWorker { get; set; }
        public void init() { }
        public void close() { }
    }
}
