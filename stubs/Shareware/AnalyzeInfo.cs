// Stand-in for the maker's licence library evrolin.shareware.data (AnalyzeInfo): the decoded
// contents of a licence code. The stand-in CodeLogic never decodes one.
namespace evrolin.shareware.data
{
    public class AnalyzeInfo
    {
        public int appId { get; set; }
        public int majorVersion { get; set; }

        public AnalyzeInfo clone()
        {
            return (AnalyzeInfo)this.MemberwiseClone();
        }
    }
}
