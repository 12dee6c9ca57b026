// Stand-in for the maker's advertising library DalvoDex.share.advertise (AdsenseWorker):
// it shows no ads and fetches nothing.
namespace DalvoDex.share.advertise
{
    public class AdsenseWorker
    {
        public void init() { }
        public void initOverlay() { }
        public void end() { }
        public void amazonSearchWithOverlay(string[] keywords) { }
    }
}
