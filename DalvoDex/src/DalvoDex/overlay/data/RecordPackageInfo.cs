/*
 * One package file entry: its name plus flags marking it as a category definition or NG list.
 */
namespace DalvoDex.overlay.data
{
    /// <summary>
    /// パッケージ追加時に作成されるリスト
    /// </summary>
    public class RecordPackageInfo
    {
        public string fileName { get; set; }            // ファイル名
        public bool isCategory { get; set; }            // Category定義か
        public bool isNGList { get; set; }              // NGリスト
    }
}
