/*
 * Keeps one node of a tree of live-commentary history entries. A node is either a category that
 * holds child nodes or a recorded session that holds its comment files, its options and its NG
 * list, and dataType tells the two apart. Category nodes are walked recursively to search,
 * reorder, clone, delete and load the sessions below them. A session is saved to a recordInfo.xml
 * history file through saveToFile and loadFromFile, and it is exported to or imported from a
 * zipped package whose REC-INF\recordInfo.xml is written by createRecordInfoXml and read by
 * loadRecordInfoFile. Both readers count element depth and check every element name against a
 * fixed table, so each writer must keep the nesting and order that its reader expects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.IO;

using Quarivex.lib.lib2ch;
using DalvoDex.overlay.utils;
using DalvoDex.overlay.exception;
using Ionic.Zip;
using System.Windows.Forms;

namespace DalvoDex.overlay.data
{
    /// <summary>
    /// One class fills both roles in the tree. A category node has dataType category, a non-null
    /// childs list and a categoryName. A session node has dataType realive, childs null, and
    /// fileList and realiveInfo set. Any method that walks childs therefore works only on category
    /// nodes. The parent link is category. Binary serialization leaves out historyList, menuItem
    /// and oldMenuItem because they are [NonSerialized], so a deserialized copy has those three
    /// fields null.
    /// </summary>
    [Serializable]
    public class RealiveHistory
    {
        /// <summary>
        /// jsonファイル
        /// </summary>
        public const string FILE_TYPE_JSON = "json";
        /// <summary>
        /// xmlファイル
        /// </summary>
        public const string FILE_TYPE_XML = "xml";
        /// <summary>
        /// 2chファイル
        /// </summary>
        public const string FILE_TYPE_DAT = "dat";
        /// <summary>
        /// ルートカテゴリ
        /// </summary>
        private const string ROOT_CATEGORY = "ルートカテゴリ";
        /// <summary>
        /// 現在のパッケージバージョン
        /// </summary>
        private const string currentPackageVersion = "4.0";
        /// <summary>
        /// 現在のファイルバージョン
        /// </summary>
        private const string currentFileVersion = "4.0";
        /// <summary>
        /// 実況履歴情報ファイル名
        /// </summary>
        public const string history_file = "recordInfo.xml";


        public decimal file_version_3 = new decimal(3.0);
        /// <summary>
        /// From this version on, a 2ch livemedia element must carry a boardtype attribute. For
        /// files below this version the board is taken as net.
        /// </summary>
        public decimal file_version_4 = new decimal(4.0);
        /// <summary>
        /// This is the highest version that either reader accepts, and a version attribute above it
        /// aborts the load. The writers emit currentFileVersion and currentPackageVersion, both
        /// "4.0", which parse to this same value. Raising either constant without raising this
        /// field would make this class refuse files it has just written.
        /// </summary>
        public decimal file_version = new decimal(4.0);

        /// <summary>
        /// 実況履歴ID
        /// </summary>
        public string historyId { get; set; }

        /// <summary>
        /// 開始日
        /// </summary>
        public DateTime startDate { get; set; }

        /// <summary>
        /// 終了日
        /// </summary>
        public DateTime endDate { get; set; }

        /// <summary>
        /// エラー
        /// </summary>
        public Boolean isError { get; set; }

        /// <summary>
        /// 実況中かどうか
        /// </summary>
        public Boolean isRealive { get; set; }

        /// <summary>
        /// 再生中かどうか
        /// </summary>
        public Boolean isPlaying { get; set; }

        /// <summary>
        /// 実況ファイルName
        /// </summary>
        public List<string> fileList { get; private set; }
        
        /// <summary>
        /// 実行情報 
        /// </summary>
        public RealiveInfo realiveInfo { get; set; }
        /// <summary>
        /// オプション情報
        /// </summary>
        public OptionInfo optionInfo { get; set; }

        /// <summary>
        /// 実況ファイルタイプ
        /// </summary>
        public string fileType { get; set; }

        /// <summary>
        /// 実況履歴リスト
        /// </summary>
        [NonSerialized]
        public RealiveHistoryList historyList;

        /// <summary>
        /// 実況履歴タイプ
        /// </summary>
        public RealiveDataType dataType { get; set; }

        /// <summary>
        /// 子階層
        /// </summary>
        public List<RealiveHistory> childs { get; private set; }

        /// <summary>
        /// 親のカテゴリ
        /// </summary>
        public RealiveHistory category { get; set; }

        /// <summary>
        /// カテゴリ名
        /// </summary>
        public string categoryName { get; set; }

        /// <summary>
        /// メニューアイテム
        /// </summary>
        [NonSerialized]
        public ToolStripMenuItem menuItem;

        /// <summary>
        /// 旧メニューアイテム
        /// </summary>
        [NonSerialized]
        public ToolStripMenuItem oldMenuItem;

        /// <summary>
        /// NGリスト
        /// </summary>
        public List<NGInfo> ngList { get; set; }

        /// <summary>
        /// グラフ設定を保存するかどうか
        /// </summary>
        public Boolean isGraphOption { get; set; }

        /// <summary>
        /// タグリスト
        /// </summary>
        public List<string> tagNameList { get; set; }

        /// <summary>
        /// ヒストリーファイル
        /// </summary>
        public string historyFileName { get; set; }

        /// <summary>
        /// ロード済みフラグ
        /// </summary>
        public Boolean isLoad { get; set; }

        /// <summary>
        /// ロードエラーフラグ
        /// </summary>
        public Boolean isLoadError { get; set; }

        /// <summary>
        /// ファイルバージョン
        /// </summary>
        public decimal fileVersion { get; set; }

        /// <summary>
        /// 一時展開ディレクトリ
        /// </summary>
        private string packageExtractaDir;

        /// <summary>
        /// コンストラクター
        /// </summary>
        /// <param name="historyList"></param>
        /// <param name="realiveInfo"></param>
        /// <param name="optionInfo"></param>
        public RealiveHistory(RealiveHistoryList historyList, RealiveInfo realiveInfo,
            OptionInfo optionInfo)
        {
            // This constructor is for a newly started session. realiveInfo is linked back to this
            // entry before the entry is passed to historyList.createRealiveId. Every later option
            // change in this entry goes to the clone made below, not to the caller's option
            // object.
            this.historyList = historyList;
            this.realiveInfo = realiveInfo;
            realiveInfo.realiveHistory = this;
            historyList.createRealiveId(this);
            this.fileList = new List<string>();
            this.isRealive = false;
            this.optionInfo = optionInfo.Clone();
            // The media decides the recording file type: 2ch is dat, Twitter is json and niconico
            // is xml. Any other media leaves fileType null, and the writers fill in a default when
            // they emit filelist.
            if (realiveInfo.liveMedia.media == LiveMediaEnum.live2ch)
            {
                this.fileType = FILE_TYPE_DAT;
                // In silent run mode, a 2ch session that has no automatic thread selection takes
                // the board's silentSelectMode instead. For example, autoThreadSelectMode none
                // with silentSelectMode newest leaves the private copy set to newest. The value is
                // read from the optionInfo parameter and written only to the clone.
                if (realiveInfo.realiveRunMode == RealiveRunMode.silent &&
                    this.optionInfo.option2ch(realiveInfo.liveMedia.boardType).autoThreadSelectMode == AutoThreadSelectMode.none)
                {
                    this.optionInfo.option2ch(realiveInfo.liveMedia.boardType).autoThreadSelectMode =
                        optionInfo.option2ch(realiveInfo.liveMedia.boardType).silentSelectMode;
                }
            }
            else if (realiveInfo.liveMedia.media == LiveMediaEnum.twitter)
            {
                this.fileType = FILE_TYPE_JSON;
            }
            else if (realiveInfo.liveMedia.media == LiveMediaEnum.liveNico)
            {
                this.fileType = FILE_TYPE_XML;
            }
            // A new session has no parent category, and childs stays null because sessions have no
            // children. isCategoryNameCheck returns false on a null childs, but the other walks
            // over childs need a category node.
            this.category = null;
            this.dataType = RealiveDataType.realive;
            this.childs = null;
            this.categoryName = null;
            this.ngList = new List<NGInfo>();
            this.isGraphOption = false;
            // isLoad is true because a live session already holds its data in memory. loadCategory
            // skips every entry whose isLoad is set.
            this.isLoad = true;
        }

        /// <summary>
        /// コンストラクター
        /// </summary>
        /// <param name="categoryName">カテゴリ名</param>
        /// <param name="historyList">実況履歴リスト</param>
        public RealiveHistory(string categoryName, RealiveHistoryList historyList)
        {
            // This constructor is for category nodes. It sets only dataType, historyList, childs
            // and categoryName, so session fields such as fileList, ngList and optionInfo stay
            // null on categories. The parent link starts null, and addCategory sets it.
            this.dataType = RealiveDataType.category;
            this.historyList = historyList;
            this.category = null;
            this.childs = new List<RealiveHistory>();
            this.categoryName = categoryName;
        }

        /// <summary>
        /// コンストラクター
        /// </summary>
        /// <param name="historyList"></param>
        internal RealiveHistory(RealiveHistoryList historyList)
        {
            // This builds a placeholder for a session that exists only as a history file. All its
            // data is null and isLoad is false, so loadFromFile, or loadCategory from a parent,
            // must run before the entry is used. clone also starts its copies from this
            // constructor.
            this.realiveInfo = null;
            this.historyId = null;
            this.historyList = historyList;
            this.optionInfo = null;
            this.fileList = new List<string>();
            this.isRealive = false;
            this.fileType = null;
            this.category = null;
            this.dataType = RealiveDataType.realive;
            this.ngList = new List<NGInfo>();
            this.isGraphOption = false;
            this.isLoad = false;
            this.isLoadError = false;
            // historyFileName must be set before loadFromFile runs, because loadFromFile returns
            // without reading anything while it is null.
            this.historyFileName = null;
        }

        /// <summary>
        /// インポートパッケージ用デフォルトコンストラクター
        /// </summary>
        public RealiveHistory()
        {
            // This constructor is used for package import. historyList and optionInfo are null,
            // and loadPackageFile fills the entry through loadRecordInfoFile. fileList and ngList
            // start empty because the reader appends file names to the first, and an NGList
            // element replaces the second.
            this.historyList = null;
            this.optionInfo = null;
            this.fileList = new List<string>();
            this.isRealive = false;
            this.fileType = null;
            this.category = null;
            this.dataType = RealiveDataType.realive;
            this.ngList = new List<NGInfo>();
            this.isGraphOption = false;
            this.isLoad = false;
        }

        /// <summary>
        /// カテゴリチェック
        /// </summary>
        /// <param name="categoryName"></param>
        /// <returns></returns>
        public Boolean isCategoryNameCheck(string categoryName)
        {
            // Only direct child categories are compared, with string.Equals, which is ordinal and
            // case-sensitive. Sessions and deeper levels are ignored. For example, with children
            // [category A, a session, category B], the name B gives true and C gives false. A
            // session node, whose childs is null, always reports false.
            if (this.childs == null)
                return false;

            foreach (RealiveHistory childHistory in this.childs)
            {
                if (childHistory.dataType == RealiveDataType.category)
                {
                    if (childHistory.categoryName.Equals(categoryName))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// カテゴリチェック(対象外指定)
        /// </summary>
        /// <param name="categoryName"></param>
        /// <param name="nonTargetInfo"></param>
        /// <returns></returns>
        public Boolean isCategoryNameCheck(string categoryName, RealiveHistory nonTargetInfo)
        {
            // This is the same test, but it skips the child that is nonTargetInfo, compared by
            // reference. A category can then check a name against its siblings without matching
            // itself. For example, calling it with name B and category B as nonTargetInfo returns
            // false when no other sibling category is named B.
            if (this.childs == null)
                return false;

            foreach (RealiveHistory childHistory in this.childs)
            {
                if (childHistory != nonTargetInfo)
                {
                    if (childHistory.dataType == RealiveDataType.category)
                    {
                        if (childHistory.categoryName.Equals(categoryName))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 実況チェック
        /// </summary>
        /// <returns></returns>
        public Boolean isRealiveCheck()
        {
            // Reports whether any session below this category, at any depth, is recording or
            // playing. The loop stops at the first hit, and a category child answers through its
            // own recursive call. The method must be called on a category node, because childs is
            // null on sessions.
            Boolean result = false;

            foreach (RealiveHistory child in this.childs)
            {
                switch (child.dataType)
                {
                    case RealiveDataType.category:
                        if (child.isRealiveCheck())
                        {
                            result = true;
                        }
                        break;

                    case RealiveDataType.realive:
                        // The assignment replaces result rather than combining with it. It can
                        // only replace a false value, because the loop leaves on the first true.
                        // For example, [idle session, playing session] gives false and then true.
                        result = child.isRealive || child.isPlaying;
                        break;
                }
                if (result)
                {
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// 親のカテゴリかどうかをチェック
        /// </summary>
        /// <param name="targetCategory"></param>
        /// <returns></returns>
        public Boolean isParentCatgeoryCheck(RealiveHistory targetCategory)
        {
            // Returns true when targetCategory is this node or any ancestor reached through
            // category links. For example, for C under B under A, C.isParentCatgeoryCheck(A) tests
            // C, then B, then A and returns true. A node that is not on the chain gives false once
            // the top node, whose category is null, has been passed.
            if (this == targetCategory)
            {
                return true;
            }
            else if (this.category != null)
            {
                return this.category.isParentCatgeoryCheck(targetCategory);
            }
            return false;
        }

        /// <summary>
        /// カテゴリ追加
        /// </summary>
        /// <param name="categoryName"></param>
        /// <returns></returns>
        public RealiveHistory addCategory(string categoryName)
        {
            // The new category shares this node's historyList and is appended after the existing
            // children. Names are not checked for duplicates here; isCategoryNameCheck does that
            // separately. This node must be a category, because childs is null on sessions.
            RealiveHistory child = new RealiveHistory(categoryName, this.historyList);

            child.category = this;
            this.childs.Add(child);
            return child;
        }

        /// <summary>
        /// ファイル削除
        /// </summary>
        public void remove()
        {
            // Deletes the disk files of every session at or below this node; a category has no
            // files of its own. The tree is not changed, so the node stays in its parent's childs.
            switch (this.dataType)
            {
                case RealiveDataType.category:
                    foreach (RealiveHistory child in this.childs)
                    {
                        child.remove();
                    }
                    break;

                case RealiveDataType.realive:
                    this.removeFile();
                    break;
            }
        }

        /// <summary>
        /// ファイルの削除
        /// </summary>
        public void removeFile()
        {
            // dir becomes the folder of the first recorded path that contains a backslash. For
            // example, C:\rec\123\a.dat gives C:\rec\123. That folder is removed after the files
            // in it are gone.
            string dir = null;
            for (int i = 0; i < this.fileList.Count; i++ )
            {
                string fileName = this.fileList[i];
                if (dir == null)
                {
                    int pos = fileName.LastIndexOf("\\");
                    if (pos != -1)
                    {
                        dir = fileName.Substring(0, pos);
                    }
                }
                // Each existing file is deleted. Any failure, such as a locked file, is ignored,
                // so the remaining files are still tried.
                if (File.Exists(fileName))
                {
                    try
                    {
                        File.Delete(fileName);
                    }
                    catch
                    {
                    }
                }
            }
            // setHistoryFileName normally puts the history XML beside the recordings, so it must
            // also be deleted before that folder can be removed.
            if (this.historyFileName != null && File.Exists(this.historyFileName))
            {
                try
                {
                    File.Delete(this.historyFileName);
                }
                catch
                {
                }
            }
            // When no recorded path gives a folder, the folder is taken to be
            // LiveCommentPath\historyId. setHistoryFileName falls back to the same place. This
            // step needs optionInfo to be non-null.
            if (dir == null)
            {
                dir = this.optionInfo.realive.LiveCommentPath + "\\" + this.historyId;
            }
            // Directory.Delete without the recursive flag removes only an empty folder. If
            // anything is left in it, for example a file that failed to delete, the exception is
            // swallowed and the folder stays.
            if (dir != null && Directory.Exists(dir))
            {
                try
                {
                    Directory.Delete(dir);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// ディープコピー
        /// </summary>
        /// <returns></returns>
        public RealiveHistory clone()
        {
            // Builds a separate node from the internal constructor and fills it according to
            // dataType. A category copies its name and parent link and clones each child
            // recursively. A session copies its dates, file type, file paths, options,
            // realiveInfo, NG entries and graph flag. Runtime state such as isRealive, isPlaying
            // and the menu items is not carried over.
            RealiveHistory result;

            result = new RealiveHistory(this.historyList);
            result.dataType = this.dataType;
            result.historyList = this.historyList;
            switch (result.dataType)
            {
                case RealiveDataType.category:
                    result.category = this.category;
                    result.categoryName = this.categoryName;
                    result.childs = new List<RealiveHistory>();
                    foreach (RealiveHistory child in this.childs)
                    {
                        RealiveHistory createChild = child.clone();

                        result.childs.Add(createChild);
                    }
                    break;

                case RealiveDataType.realive:
                    result.category = this.category;
                    result.endDate = this.endDate;
                    result.startDate = this.startDate;
                    result.fileType = this.fileType;
                    // The copy gets a new list with the same path strings, so adding or removing
                    // paths on the copy leaves the original's list unchanged.
                    result.fileList = new List<string>();
                    foreach (string fileName in this.fileList)
                    {
                        result.fileList.Add(fileName);
                    }
                    result.optionInfo = this.optionInfo.Clone();
                    // realiveInfo.clone() does not copy Id (the copy's Id is left null), so the
                    // original Id is copied here. This keeps the copy tied to the same session.
                    result.realiveInfo = this.realiveInfo.clone();
                    result.realiveInfo.Id = this.realiveInfo.Id;
                    // Each NG entry goes through NGInfo.clone into the empty list that the
                    // internal constructor created for the copy.
                    foreach (NGInfo ng in this.ngList)
                    {
                        NGInfo cnf = ng.clone();

                        result.ngList.Add(cnf);
                    }
                    result.isGraphOption = this.isGraphOption;
                    break;
            }

            return result;
        }

        /// <summary>
        /// アイテム上げる
        /// </summary>
        /// <param name="realiveHistory"></param>
        /// <param name="targetHistory"></param>
        public void upItem(RealiveHistory realiveHistory, RealiveHistory targetHistory)
        {
            // Moves realiveHistory to the index that targetHistory holds, so a neighbour as target
            // gives a one-step move up. For example, with childs [A, B, C], upItem(C, B) gives
            // pos1 = 2 and pos2 = 1. Removing C leaves [A, B], and inserting at 1 gives [A, C, B].
            // Nothing changes when realiveHistory is already first.
            int pos1, pos2;

            pos1 = this.childs.IndexOf(realiveHistory);
            if (pos1 == 0)
                return;

            // The target's index is read before the removal, so the moved item lands at the
            // target's old place and pushes the target one step down.
            pos2 = this.childs.IndexOf(targetHistory);
            this.childs.Remove(realiveHistory);
            this.childs.Insert(pos2, realiveHistory);
            // The menu is reordered only when this node and the moved item both have menu items.
            // The target's menu index is also read before the removal, so the child list and the
            // drop-down keep the same order.
            if (this.menuItem != null && realiveHistory.menuItem != null)
            {
                pos1 = this.menuItem.DropDownItems.IndexOf(targetHistory.menuItem);
                this.menuItem.DropDownItems.Remove(realiveHistory.menuItem);
                this.menuItem.DropDownItems.Insert(pos1, realiveHistory.menuItem);
            }
        }

        /// <summary>
        /// アイテム下げる
        /// </summary>
        /// <param name="realiveHistory"></param>
        /// <param name="targetHistory"></param>
        public void downItem(RealiveHistory realiveHistory, RealiveHistory targetHistory)
        {
            // This mirrors upItem. For example, downItem(A, B) on [A, B, C] gives pos1 = 0 and
            // pos2 = 1. The removal leaves [B, C], and inserting at 1 gives [B, A, C]. The last
            // item returns unchanged.
            int pos1, pos2;

            pos1 = this.childs.IndexOf(realiveHistory);
            if (pos1 == this.childs.Count - 1)
                return;

            pos2 = this.childs.IndexOf(targetHistory);
            this.childs.Remove(realiveHistory);
            this.childs.Insert(pos2, realiveHistory);
            // The menu follows the same read-index, remove, insert sequence as the child list,
            // guarded by the same check for menu items.
            if (this.menuItem != null && realiveHistory.menuItem != null)
            {
                pos1 = this.menuItem.DropDownItems.IndexOf(targetHistory.menuItem);
                this.menuItem.DropDownItems.Remove(realiveHistory.menuItem);
                this.menuItem.DropDownItems.Insert(pos1, realiveHistory.menuItem);
            }
        }

        /// <summary>
        /// 実況情報取得
        /// </summary>
        /// <param name="historyId"></param>
        /// <returns></returns>
        public RealiveHistory getHistory(string historyId)
        {
            // Depth-first search for a session by historyId; it returns the first match or null. A
            // category child is searched completely before the loop moves on to later siblings.
            // Every session reached must have a non-null historyId, because Equals is called on
            // it.
            RealiveHistory result = null;

            foreach (RealiveHistory child in this.childs)
            {
                if (child.dataType == RealiveDataType.category)
                {
                    result = child.getHistory(historyId);
                    if (result != null)
                        break;
                }
                else if (child.dataType == RealiveDataType.realive)
                {
                    if (child.historyId.Equals(historyId))
                    {
                        result = child;
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// カテゴリ名取得
        /// </summary>
        /// <returns></returns>
        public string getCategoryTreeName()
        {
            // Builds the label from the top down by recursing through parents before appending
            // this node's name. For example, category B under top-level A gives the ROOT_CATEGORY
            // label, then "->A", then "->B". A top-level category gives the root label, then "->"
            // and its own name.
            StringBuilder sb = new StringBuilder();

            if (this.category != null)
            {
                sb.Append(this.category.getCategoryTreeName()).Append("->");
            }
            else
            {
                sb.Append(ROOT_CATEGORY).Append("->");
            }
            sb.Append(this.categoryName);

            return sb.ToString();
        }

        /// <summary>
        /// 一時ファイル作成
        /// </summary>
        /// <returns></returns>
        public RecordPackageInfo createTmpPackage()
        {
            // Exports this session as a package with categories and the NG list always included.
            // The RecordPackageInfo is returned so that the caller has the file name.
            RecordPackageInfo result = new RecordPackageInfo();

            result.isCategory = true;
            result.isNGList = true;

            // The package goes into a tmp folder under the user's application-data folder, which
            // is the same folder createPackage and loadPackageFile use for staging and extraction.
            string appdir = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
            string writeDir = appdir + "\\DalvoDex\\DalvoDex Overlay\\tmp";
            if (!Directory.Exists(writeDir))
            {
                Directory.CreateDirectory(writeDir);
            }

            // The file is named after historyId, for example <tmp>\<historyId>.rpk, so sessions
            // with the same id map to the same package path.
            result.fileName = writeDir + "\\" + this.historyId + ".rpk";
            this.createPackage(result);
            return result;
        }
        
        /// <summary>
        /// パッケージファイル作成
        /// </summary>
        /// <param name="recordPackageInfo"></param>
        public void createPackage(RecordPackageInfo recordPackageInfo)
        {
            // Stages the package under tmp\<historyId>, writes the XML, zips the staging tree, and
            // removes the staging folder in finally whether or not the zip was saved. In the
            // staging layout, recordInfo\REC-INF holds the record XML and recordInfo\files holds
            // copies of the recordings.
            string tmpDir = null;
            try
            {
                string appdir = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
                string tmpPath = appdir + "\\DalvoDex\\DalvoDex Overlay\\tmp";
                if (!Directory.Exists(tmpPath))
                {
                    Directory.CreateDirectory(tmpPath);
                }
                // The staging folder is named after the session id. A folder left from an earlier
                // run is deleted before it is created again.
                tmpDir = tmpPath + "\\" + this.historyId;
                if (Directory.Exists(tmpDir))
                {
                    Directory.Delete(tmpDir);
                }
                Directory.CreateDirectory(tmpDir);

                string infoPath = tmpDir + "\\recordInfo";
                if (!Directory.Exists(infoPath))
                {
                    Directory.CreateDirectory(infoPath);
                }
                // REC-INF is a directory, not a file. The XML goes inside it as recordInfo.xml,
                // the path that loadPackageFile looks for after extraction.
                string infoFile = infoPath + "\\REC-INF";
                if (!Directory.Exists(infoFile))
                {
                    Directory.CreateDirectory(infoFile);
                }
                string recFiles = infoPath + "\\files";
                if (!Directory.Exists(recFiles))
                {
                    Directory.CreateDirectory(recFiles);
                }
                List<string> files = new List<string>();
                // Only recordings that still exist are copied, and only their bare names are kept
                // for the XML, so the package does not depend on the original folders. If two
                // recordings from different folders share a name, File.Copy without overwrite
                // throws on the second, and the package is not written.
                foreach (string filename in this.fileList)
                {
                    if (File.Exists(filename))
                    {
                        FileInfo f = new FileInfo(filename);
                        string newFilename = recFiles + "\\" + f.Name;

                        File.Copy(filename, newFilename);
                        files.Add(f.Name);
                    }
                }
                // The XML's file entries are written from files, the list of names actually
                // copied, so they match what is in the archive.
                string recordInfoFilename = infoFile + "\\" + history_file;
                this.createRecordInfoXml(recordInfoFilename, recordPackageInfo, files);
                ZipFile zip = new ZipFile();
                zip.CompressionLevel = Ionic.Zlib.CompressionLevel.BestCompression;
                // Adding the recordInfo folder puts REC-INF and files at the root of the archive,
                // which is where loadPackageFile reads them after extracting.
                zip.AddDirectory(infoPath);
                zip.Save(recordPackageInfo.fileName);
            }
            finally
            {
                // The recursive delete clears the staged copies. The .rpk saved to
                // recordPackageInfo.fileName is outside the staging folder and stays.
                if (tmpDir != null && Directory.Exists(tmpDir))
                {
                    Directory.Delete(tmpDir, true);
                }
            }
        }

        /// <summary>
        /// パッケージ再生情報xml作成
        /// </summary>
        /// <param name="stFileName"></param>
        /// <param name="recordPackageInfo"></param>
        /// <param name="files"></param>
        private void createRecordInfoXml(string stFileName, RecordPackageInfo recordPackageInfo,
            List<string> files)
        {
            // The element order and the nesting depth here must match checkPackageElement.
            // recordInfo is depth 1, dalvodex, live, NGList, filelist and tags are depth 2, and
            // their children are depth 3. An element at the wrong depth makes the import fail.
            XmlTextWriter writer = null;
            try
            {
                // WriteStartDocument makes the XML declaration the first node of the file.
                // loadRecordInfoFile skips exactly one node with a single Read before its loop.
                writer = new XmlTextWriter(stFileName, System.Text.Encoding.UTF8);
                writer.Formatting = Formatting.Indented;
                writer.WriteStartDocument(true);
                writer.WriteStartElement("recordInfo");
                // The reader compares the version against file_version (4.0) and uses it to decide
                // whether to read boardtype.
                writer.WriteAttributeString("version", currentPackageVersion);
                writer.WriteAttributeString("id", this.historyId);
                writer.WriteStartElement("dalvodex");
                // On import, dalvodex is where a new RealiveInfo is created. It must be written
                // before realive and livemedia, which the reader rejects when realiveInfo is still
                // null.
                writer.WriteAttributeString("id", this.realiveInfo.Id);
                writer.WriteAttributeString("name", this.realiveInfo.RealiveName);
                // A melnelin session also writes tcnoteid, which the reader requires for that
                // type. A normal session writes only the type.
                switch (this.realiveInfo.realiveType)
                {
                    case RealiveType.normal:
                        writer.WriteAttributeString("type", "normal");
                        break;
                    case RealiveType.melnelin:
                        writer.WriteAttributeString("type", "melnelin");
                        writer.WriteAttributeString("tcnoteid", this.realiveInfo.melneLinId);
                        break;
                }
                writer.WriteStartElement("realive");

                // Dates use the format yyyy/MM/dd HH:mm:ss, in which "/" and ":" are the culture's
                // separators. The reader parses them with DateTime.Parse in the current culture,
                // so the values read back as written when writer and reader use compatible
                // cultures.
                writer.WriteAttributeString("setdate", this.realiveInfo.scheduleInfo.once.liveDateFlag.ToString());
                writer.WriteAttributeString("date", this.realiveInfo.scheduleInfo.once.liveDate.ToString("yyyy/MM/dd HH:mm:ss"));
                // endDate is written only when isEndDate is true, and the reader looks for it only
                // in that case.
                writer.WriteAttributeString("isEndDate", this.realiveInfo.scheduleInfo.once.isEndDate.ToString());
                if (this.realiveInfo.scheduleInfo.once.isEndDate)
                {
                    writer.WriteAttributeString("endDate", this.realiveInfo.scheduleInfo.once.endDate.ToString("yyyy/MM/dd HH:mm:ss"));
                }
                writer.WriteEndElement();
                // livemedia is nested inside dalvodex, which puts it at depth 3. Its child
                // element (live2ch, twitter or niconico) is at depth 4, as the reader expects.
                writer.WriteStartElement("livemedia");
                switch (this.realiveInfo.liveMedia.media)
                {
                    case LiveMediaEnum.live2ch:
                        // Packages of version 4 or later carry the board as net, open or sc. The
                        // reader needs it to build Board2chInfo for the live2ch element written
                        // next.
                        writer.WriteAttributeString("type", "2ch");
                        switch (this.realiveInfo.liveMedia.boardType)
                        {
                            case Board2chType.net:
                                writer.WriteAttributeString("boardtype", "net");
                                break;
                            case Board2chType.open:
                                writer.WriteAttributeString("boardtype", "open");
                                break;
                            case Board2chType.sc:
                                writer.WriteAttributeString("boardtype", "sc");
                                break;
                        }
                        writer.WriteStartElement("live2ch");
                        writer.WriteAttributeString("regexp", this.realiveInfo.liveMedia.useRegExp.ToString());
                        writer.WriteAttributeString("threadname", this.realiveInfo.liveMedia.thread);
                        writer.WriteAttributeString("boardname", this.realiveInfo.liveMedia.boardInfo.boardName);
                        writer.WriteAttributeString("boardurl", this.realiveInfo.liveMedia.boardInfo.boardUrl);
                        writer.WriteEndElement();
                        break;

                    case LiveMediaEnum.twitter:
                        writer.WriteAttributeString("type", "twitter");
                        writer.WriteStartElement("twitter");
                        writer.WriteAttributeString("hash", this.realiveInfo.liveMedia.HashTag);
                        writer.WriteEndElement();
                        break;

                    case LiveMediaEnum.liveNico:
                        writer.WriteAttributeString("type", "nicojk");
                        writer.WriteStartElement("niconico");

                        // The radio case casts channelListInfo to NicoRadioChannelListInfo to
                        // write radikoId, so a radio channel type must come with that subclass.
                        switch (this.realiveInfo.liveMedia.channelListInfo.channelType)
                        {
                            case overlay.NicoLiveAPI.NicoChannelType.tv:
                                writer.WriteAttributeString("type", "tv");
                                break;
                            case overlay.NicoLiveAPI.NicoChannelType.radio:
                                writer.WriteAttributeString("type", "radio");
                                writer.WriteAttributeString("radikoId", ((overlay.NicoLiveAPI.NicoRadioChannelListInfo)this.realiveInfo.liveMedia.channelListInfo).radikoId);
                                break;
                            case overlay.NicoLiveAPI.NicoChannelType.bs:
                                writer.WriteAttributeString("type", "bs");
                                break;
                        }
                        writer.WriteAttributeString("id", this.realiveInfo.liveMedia.channelListInfo.channelId.ToString());
                        writer.WriteAttributeString("no", this.realiveInfo.liveMedia.channelListInfo.no.ToString());
                        writer.WriteAttributeString("name", this.realiveInfo.liveMedia.channelListInfo.channelName);
                        writer.WriteAttributeString("videoId", this.realiveInfo.liveMedia.channelListInfo.videoId);

                        writer.WriteEndElement();
                        break;
                }
                writer.WriteEndElement();

                // This closes dalvodex, which was left open so that realive and livemedia nest
                // inside it.
                writer.WriteEndElement();    // dalvodex終わり

                // NGList is written only when the settings ask for it and the list is not empty.
                // Without the element, the importing entry keeps the empty ngList from its
                // constructor.
                if (recordPackageInfo.isNGList)
                {
                    if (this.ngList.Count > 0)
                    {
                        writer.WriteStartElement("NGList");
                        foreach (NGInfo ng in this.ngList)
                        {
                            writer.WriteStartElement("NGInfo");
                            switch (ng.ngType)
                            {
                                case NGInfoType.id:
                                    writer.WriteAttributeString("type", "id");
                                    break;

                                case NGInfoType.comment:
                                    writer.WriteAttributeString("type", "comment");
                                    break;
                            }
                            writer.WriteAttributeString("text", ng.text);
                            writer.WriteAttributeString("regexp", ng.isRegExp.ToString());
                            writer.WriteEndElement();
                        }
                        writer.WriteEndElement();
                    }
                }

                // 実況
                writer.WriteStartElement("live");
                writer.WriteAttributeString("start", this.startDate.ToString("yyyy/MM/dd HH:mm:ss"));
                writer.WriteAttributeString("end", this.endDate.ToString("yyyy/MM/dd HH:mm:ss"));
                writer.WriteEndElement();

                // 実況ファイルリスト
                writer.WriteStartElement("filelist");
                writer.WriteAttributeString("count", this.fileList.Count.ToString());
                // When fileType is null, a default is chosen and stored on this entry: dat for
                // 2ch, and xml for Twitter and niconico. Each default is a value that the reader
                // accepts for that media.
                if (this.realiveInfo.liveMedia.media == LiveMediaEnum.live2ch)
                {
                    if (this.fileType == null)
                    {
                        this.fileType = FILE_TYPE_DAT;
                    }
                    writer.WriteAttributeString("filetype", this.fileType);
                }
                else if (this.realiveInfo.liveMedia.media == LiveMediaEnum.twitter)
                {
                    if (this.fileType == null)
                    {
                        this.fileType = FILE_TYPE_XML;
                    }
                    writer.WriteAttributeString("filetype", this.fileType);
                }
                else if (this.realiveInfo.liveMedia.media == LiveMediaEnum.liveNico)
                {
                    if (this.fileType == null)
                    {
                        this.fileType = FILE_TYPE_XML;
                    }
                    writer.WriteAttributeString("filetype", this.fileType);
                }

                // Indexes start at 1 and follow the order of files, which is the order the
                // recordings were copied in, with missing recordings already left out.
                int i = 1;
                foreach (string fileName in files)
                {
                    writer.WriteStartElement("file");
                    writer.WriteAttributeString("index", i.ToString());
                    writer.WriteAttributeString("name", fileName);
                    writer.WriteEndElement();
                    i++;
                }
                writer.WriteEndElement();
                // The package carries no category tree, only the names of the ancestor chain as
                // tags. Nothing is written for a session at the top level.
                if (recordPackageInfo.isCategory)
                {
                    if (this.category != null)
                    {
                        writer.WriteStartElement("tags");
                        this.writeCategoryInfo(writer, this.category);
                        writer.WriteEndElement();
                    }
                }
                writer.WriteEndElement(); // recordInfo
            }
            finally
            {
                if (writer != null)
                {
                    writer.Flush();
                    writer.Close();
                }
            }
        }

        /// <summary>
        /// Recurses up to the top-most ancestor first and writes one tag per level on the way back,
        /// so tags come out root first. For example, a session under B under A gives tag A and then
        /// tag B. The ROOT_CATEGORY label itself is never written.
        /// </summary>
        private void writeCategoryInfo(XmlTextWriter writer, RealiveHistory category)
        {
            if (category.category != null)
            {
                this.writeCategoryInfo(writer, category.category);
            }
            writer.WriteStartElement("tag");
            writer.WriteAttributeString("value", category.categoryName);
            writer.WriteEndElement();
        }

        /// <summary>
        /// 実況履歴パッケージ読み込み
        /// </summary>
        /// <param name="stFileName"></param>
        public void loadPackageFile(string stFileName)
        {
            ZipFile zip = null;
            // A missing package is reported before any folder is created.
            if (!File.Exists(stFileName))
            {
                throw new TCException("指定した実況履歴パッケージは存在しません。");
            }
            string appdir = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
            string tmpPath = appdir + "\\DalvoDex\\DalvoDex Overlay\\tmp";
            if (!Directory.Exists(tmpPath))
            {
                Directory.CreateDirectory(tmpPath);
            }
            // The extraction folder name ends in DateTime.Now.Ticks, so repeated imports get
            // separate folders. The path is kept in packageExtractaDir for the file paths set
            // below and for deleteTmpDirectory.
            this.packageExtractaDir = tmpPath + "\\pack" + DateTime.Now.Ticks;
            if (Directory.Exists(this.packageExtractaDir))
            {
                Directory.Delete(this.packageExtractaDir);
            }
            Directory.CreateDirectory(this.packageExtractaDir);
            try
            {
                zip = new ZipFile(stFileName);
                foreach (ZipEntry entry in zip)
                {
                    // Every entry name is resolved against the extraction folder before anything
                    // is extracted. If one entry would land outside it, for example through ".."
                    // segments, the import stops with nothing written.
                    if (!isInsideDirectory(this.packageExtractaDir, Path.Combine(this.packageExtractaDir, entry.FileName)))
                    {
                        throw new TCException("不正な実況履歴パッケージです。");
                    }
                }
                // The folder is new, so OverwriteSilently matters only when the archive holds the
                // same path twice, in which case the later entry wins.
                zip.ExtractAll(this.packageExtractaDir, ExtractExistingFileAction.OverwriteSilently);

                // The package must hold REC-INF\recordInfo.xml at its root, which is how
                // createPackage lays it out.
                string recordInfoXml = this.packageExtractaDir + "\\REC-INF\\" + history_file;
                if (!File.Exists(recordInfoXml))
                {
                    throw new TCException("不正な実況履歴パッケージです。");
                }
                // Fills this entry from the XML. After this call, fileList holds bare names in
                // file-index order.
                this.loadRecordInfoFile(recordInfoXml);
                string filesPath = this.packageExtractaDir + "\\files";
                // Each bare name becomes a full path under files and is checked again, because the
                // names come from the XML and could point elsewhere. For example, 1.dat becomes
                // <extract>\files\1.dat, while a name such as ..\x resolves outside the folder and
                // aborts. The loop also accepts a null fileList.
                for (int i = 0; this.fileList != null && i < this.fileList.Count; i++)
                {
                    string filePath = filesPath + "\\" + this.fileList[i];
                    if (!isInsideDirectory(filesPath, filePath))
                    {
                        throw new TCException("不正な実況履歴パッケージです。");
                    }
                    this.fileList[i] = filePath;
                }
                // isLoad is set only after every check has passed. On any failure isLoadError is
                // set and the exception is thrown on. In both cases the extraction folder stays
                // until deleteTmpDirectory is called.
                this.isLoad = true;
            }
            catch (Exception ex)
            {
                this.isLoadError = true;
                throw ex;
            }
            finally
            {
                if (zip != null)
                {
                    zip.Dispose();
                }
            }
        }

        /// <summary>
        /// パスが指定ディレクトリ配下かどうか
        /// </summary>
        /// <param name="baseDir"></param>
        /// <param name="path"></param>
        /// <returns></returns>
        private static Boolean isInsideDirectory(string baseDir, string path)
        {
            // The base is trimmed of trailing separators and given exactly one, so a sibling with
            // a longer name does not match. For example, base C:\t\pack1 does not contain
            // C:\t\pack10\x. GetFullPath resolves "." and ".." before the prefix test, which
            // ignores case. The base folder itself, without a trailing separator, does not count
            // as inside.
            string basePath = Path.GetFullPath(baseDir).TrimEnd('\\', Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(path);
            return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// 再生情報xml読み込み
        /// </summary>
        public void loadRecordInfoFile(string stFileName)
        {
            string value;
            Boolean isReadFileList = false;
            Boolean isBaseInfo = false;
            Boolean isNGInfo = false;
            Boolean isTags = false;
            int fileCountRead = 0;
            // pakcageVersion starts at file_version and is replaced by the recordInfo version.
            // Later elements such as livemedia depend on it, and the depth check makes recordInfo
            // the first element.
            decimal pakcageVersion = this.file_version;
            Board2chType b2type = Board2chType.net;

            // Clears the error state held by ErrorInfo.Instance before this read starts.
            ErrorInfo.Instance.ClearError();
            XmlTextReader reader = null;
            // nCount tracks the depth of the current element. It rises on each start tag and falls
            // on each end tag or self-closing tag. For example, <recordInfo> is 1, <dalvodex> is
            // 2, and <realive .../> is 3 before the count drops back to 2.
            int nCount = 0;
            List<RealiveHistory> categoryList = new List<RealiveHistory>();
            try
            {
                // A missing file returns without changing this entry and without raising.
                // loadPackageFile checks that the file exists before calling.
                if (!File.Exists(stFileName))
                {
                    return;
                }
                reader = new XmlTextReader(stFileName);
                // DTD processing is prohibited, so an XML file that contains a DOCTYPE fails to
                // read instead of being processed.
                reader.DtdProcessing = DtdProcessing.Prohibit;

                // The first Read consumes the XML declaration that the writer emits. The file must
                // start with that declaration. Otherwise the root element is skipped, the next
                // element counts as depth 1, and the depth check throws Code001.
                reader.Read();
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        nCount++;

                        // 規約にない要素？
                        if (!this.checkPackageElement(reader, nCount))
                        {
                            // An element name that is not allowed at its depth stops the whole
                            // import; checkPackageElement holds the table.
                            throw new TCException("実況履歴パッケージファイル不正(Code001)");
                        }

                        if (reader.LocalName.Equals("recordInfo"))
                        {
                            value = reader.GetAttribute("version");
                            if (value != null && value.Length > 0)
                            {
                                // The version is parsed with the invariant culture, so "4.0" reads
                                // the same on any system. A version above file_version is refused,
                                // and a missing version gives Code011.
                                pakcageVersion = Decimal.Parse(value, System.Globalization.CultureInfo.InvariantCulture);
                                if (pakcageVersion > this.file_version)
                                {
                                    throw new TCException("未サポート実況履歴ファイル");
                                }
                            }
                            else
                            {
                                throw new TCException("実況履歴パッケージファイル不正(Code011)");
                            }
                            value = reader.GetAttribute("id");
                            if (value == null || value.Trim().Length == 0)
                            {
                                throw new TCException("id不正");
                            }
                            // historyId is taken from the package; it is not compared here with
                            // the ids of entries already in a list.
                            this.historyId = value;
                        }
                        else if (reader.LocalName.Equals("live"))
                        {
                            value = reader.GetAttribute("start");
                            try
                            {
                                // start and end go through DateTime.Parse in the current culture.
                                // A missing attribute yields null, which also fails to parse and
                                // is reported as a bad value.
                                this.startDate = DateTime.Parse(value);
                            }
                            catch (Exception)
                            {
                                throw new TCException("live:startの値不正");
                            }
                            value = reader.GetAttribute("end");
                            try
                            {
                                this.endDate = DateTime.Parse(value);
                            }
                            catch (Exception)
                            {
                                throw new TCException("live:endの値不正");
                            }
                        }
                        else if (reader.LocalName.Equals("filelist"))
                        {
                            // isReadFileList opens the window in which file elements are allowed.
                            // fileCountRead counts names that are already in the list, and the
                            // index test below subtracts it.
                            isReadFileList = true;
                            fileCountRead = 0;
                            value = reader.GetAttribute("filetype");
                            // The media must already be known here, which depends on dalvodex and
                            // livemedia appearing before filelist, as the writer emits them. A
                            // null realiveInfo at this point throws.
                            if (this.realiveInfo.liveMedia.media == LiveMediaEnum.live2ch)
                            {
                                // 2ch accepts only dat, Twitter accepts xml or json, and niconico
                                // accepts only xml. A blank filetype falls back to dat or xml
                                // according to the media.
                                if (value == null || value.Trim().Length == 0)
                                {
                                    value = FILE_TYPE_DAT;
                                }
                                else if (!FILE_TYPE_DAT.Equals(value))
                                {
                                    throw new TCException("実況履歴パッケージファイル不正(Code022)");
                                }
                                this.fileType = value;
                            }
                            else if (this.realiveInfo.liveMedia.media == LiveMediaEnum.twitter)
                            {
                                if (value == null || value.Trim().Length == 0)
                                {
                                    value = FILE_TYPE_XML;
                                }
                                else if (!FILE_TYPE_XML.Equals(value)
                                    && !FILE_TYPE_JSON.Equals(value))
                                {
                                    throw new TCException("実況履歴パッケージファイル不正(Code031)");
                                }
                                this.fileType = value;
                            }
                            else if (this.realiveInfo.liveMedia.media == LiveMediaEnum.liveNico)
                            {
                                if (value == null || value.Trim().Length == 0)
                                {
                                    value = FILE_TYPE_XML;
                                }
                                else if (!FILE_TYPE_XML.Equals(value))
                                {
                                    throw new TCException("実況履歴パッケージファイル不正(Code041)");
                                }
                                this.fileType = value;
                            }
                        }
                        else if (reader.LocalName.Equals("file"))
                        {
                            // A file element outside a filelist is rejected, and both index and
                            // name are required.
                            if (!isReadFileList)
                            {
                                throw new TCException("実況履歴パッケージファイル不正(Code052)");
                            }
                            value = reader.GetAttribute("index");
                            if (value == null || value.Trim().Length == 0)
                            {
                                throw new TCException("実況履歴パッケージファイル不正(Code053)");
                            }
                            string fileName = reader.GetAttribute("name");
                            if (fileName == null || fileName.Trim().Length == 0)
                            {
                                throw new TCException("実況履歴パッケージファイル不正(Code054)");
                            }
                            try
                            {
                                int idx = Int32.Parse(value);
                                // A name that is already listed counts as a repeat. Any other name
                                // is inserted at idx only when the list, minus repeats, already
                                // holds more than idx entries; otherwise it is appended. With the
                                // writer's indexes 1, 2, 3 on an empty list every test fails, so
                                // the names are appended in document order: [a], [a, b], [a, b,
                                // c]. Any exception here, including a non-numeric index, becomes
                                // Code055.
                                if (this.fileList.Contains(fileName))
                                {
                                    fileCountRead++;
                                }
                                else
                                {
                                    if (this.fileList.Count - fileCountRead > idx)
                                    {
                                        this.fileList.Insert(idx, fileName);
                                    }
                                    else
                                    {
                                        this.fileList.Add(fileName);
                                    }
                                }
                            }
                            catch (Exception)
                            {
                                throw new TCException("実況履歴パッケージファイル不正(Code055)");
                            }
                        }
                            #region userOption
                        else if (reader.LocalName.Equals("dalvodex"))
                        {
                            // Each dalvodex element creates a new RealiveInfo, so any realiveInfo
                            // the entry held before the import is dropped.
                            this.realiveInfo = new RealiveInfo();
                            value = reader.GetAttribute("id");
                            if (value == null || value.Trim().Length == 0)
                            {
                                throw new TCException("実況履歴パッケージファイル不正(Code061)");
                            }
                            this.realiveInfo.Id = value;
                            value = reader.GetAttribute("name");
                            this.realiveInfo.RealiveName = value;

                            // A missing type means normal, and any value other than normal or
                            // melnelin stops the load. A melnelin session also needs a tcnoteid
                            // attribute, but an empty value is accepted.
                            value = reader.GetAttribute("type");
                            if (value != null)
                            {
                                if ("normal".Equals(value))
                                {
                                    this.realiveInfo.realiveType = RealiveType.normal;
                                }
                                else if ("melnelin".Equals(value))
                                {
                                    this.realiveInfo.realiveType = RealiveType.melnelin;
                                }
                                else
                                {
                                    throw new Exception("実況履歴パッケージファイル不正(Code063)");
                                }
                            }
                            else
                            {
                                this.realiveInfo.realiveType = RealiveType.normal;
                            }
                            if (this.realiveInfo.realiveType == RealiveType.melnelin)
                            {
                                value = reader.GetAttribute("tcnoteid");
                                if (value == null)
                                {
                                    throw new Exception("実況履歴パッケージファイル不正(Code064)");
                                }
                                this.realiveInfo.melneLinId = value;
                            }
                        }
                        else if (reader.LocalName.Equals("realive"))
                        {
                            if (this.realiveInfo == null)
                            {
                                throw new TCException("実況履歴パッケージファイル不正(Code071)");
                            }
                            // The schedule's once settings are replaced by a new OnceScheduleInfo
                            // before any attribute is read. An optional attribute that is left
                            // out, such as setdate, therefore keeps that object's default.
                            this.realiveInfo.scheduleInfo.once = new OnceScheduleInfo();
                            value = reader.GetAttribute("setdate");
                            if (value != null)
                            {
                                try
                                {
                                    this.realiveInfo.scheduleInfo.once.liveDateFlag = Boolean.Parse(value);
                                }
                                catch (Exception)
                                {
                                    throw new TCException("realive:setdateの値不正");
                                }
                            }
                            value = reader.GetAttribute("date");
                            try
                            {
                                this.realiveInfo.scheduleInfo.once.liveDate = DateTime.Parse(value);
                            }
                            catch (Exception)
                            {
                                throw new TCException("realive:dateの値不正");
                            }
                            // isEndDate defaults to false when it is absent, and endDate is read
                            // only when isEndDate is true.
                            value = reader.GetAttribute("isEndDate");
                            if (value != null)
                            {
                                try
                                {
                                    this.realiveInfo.scheduleInfo.once.isEndDate = Boolean.Parse(value);
                                }
                                catch (Exception)
                                {
                                    throw new Exception("実況履歴パッケージファイル不正(Code074)");
                                }
                            }
                            else
                            {
                                this.realiveInfo.scheduleInfo.once.isEndDate = false;
                            }
                            if (this.realiveInfo.scheduleInfo.once.isEndDate)
                            {
                                value = reader.GetAttribute("endDate");
                                try
                                {
                                    this.realiveInfo.scheduleInfo.once.endDate = DateTime.Parse(value);
                                }
                                catch (Exception)
                                {
                                    throw new Exception("実況履歴パッケージファイル不正(Code075)");
                                }
                            }
                        }
                            #endregion
                            #region liveRoomType
                        else if (reader.LocalName.Equals("livemedia"))
                        {
                            if (this.realiveInfo == null)
                            {
                                throw new TCException("実況履歴パッケージファイル不正(Code101)");
                            }
                            // livemedia sets the media and, for 2ch, the board type in b2type,
                            // which the later live2ch element uses. isBaseInfo opens the window in
                            // which live2ch, twitter or niconico may appear, and the livemedia end
                            // tag closes it.
                            value = reader.GetAttribute("type");
                            if ("2ch".Equals(value))
                            {
                                this.realiveInfo.liveMedia.media = LiveMediaEnum.live2ch;
                                // Packages of version 4 or later must name the board as net, open
                                // or sc. Older packages are treated as net.
                                if (pakcageVersion >= this.file_version_4)
                                {
                                    value = reader.GetAttribute("boardtype");
                                    if ("net".Equals(value))
                                    {
                                        b2type = Board2chType.net;
                                    }
                                    else if ("open".Equals(value))
                                    {
                                        b2type = Board2chType.open;
                                    }
                                    else if ("sc".Equals(value))
                                    {
                                        b2type = Board2chType.sc;
                                    }
                                    else
                                    {
                                        throw new TCException("実況ファイル不正(Code102)");
                                    }
                                }
                                else
                                {
                                    b2type = Board2chType.net;
                                }
                                this.realiveInfo.liveMedia.boardType = b2type;
                            }
                            else if ("twitter".Equals(value))
                            {
                                this.realiveInfo.liveMedia.media = LiveMediaEnum.twitter;
                            }
                            else if ("nicojk".Equals(value))
                            {
                                this.realiveInfo.liveMedia.media = LiveMediaEnum.liveNico;
                            }
                            else
                            {
                                throw new TCException("livemedia:typeの値不正");
                            }
                            isBaseInfo = true;
                        }
                        else if (reader.LocalName.Equals("live2ch"))
                        {
                            if (this.realiveInfo == null)
                            {
                                throw new TCException("実況履歴パッケージファイル不正(Code111)");
                            }
                            if (!isBaseInfo)
                            {
                                throw new TCException("実況履歴パッケージファイル不正(Code112)");
                            }
                            value = reader.GetAttribute("regexp");
                            try
                            {
                                this.realiveInfo.liveMedia.useRegExp = Boolean.Parse(value);
                            }
                            catch (Exception)
                            {
                                throw new TCException("live2ch:regexpの値不正");
                            }
                            value = reader.GetAttribute("threadname");
                            this.realiveInfo.liveMedia.thread = value;
                            string boardName = reader.GetAttribute("boardname");
                            string boardUrl = reader.GetAttribute("boardurl");
                            // Board2chInfo is built from the board name, the board URL and the
                            // board type recorded by livemedia. A missing name or URL attribute is
                            // passed as null.
                            this.realiveInfo.liveMedia.boardInfo = new Board2chInfo(boardName, boardUrl, b2type);
                        }
                        else if (reader.LocalName.Equals("twitter"))
                        {
                            if (this.realiveInfo == null)
                            {
                                throw new TCException("実況履歴パッケージファイル不正(Code121)");
                            }
                            if (!isBaseInfo)
                            {
                                throw new TCException("実況履歴パッケージファイル不正(Code122)");
                            }
                            value = reader.GetAttribute("hash");
                            this.realiveInfo.liveMedia.HashTag = value;
                        }
                        else if (reader.LocalName.Equals("niconico"))
                        {
                            if (this.realiveInfo == null)
                            {
                                throw new TCException("実況履歴パッケージファイル不正(Code131)");
                            }
                            if (!isBaseInfo)
                            {
                                throw new TCException("実況履歴パッケージファイル不正(Code132)");
                            }
                            // The channel type selects the subclass: tv, radio or bs. id and no
                            // must be integers, and an unknown type stops the load.
                            value = reader.GetAttribute("type");
                            overlay.NicoLiveAPI.NicoChannelListInfo channelListInfo = null;
                            if ("tv".Equals(value))
                            {
                                channelListInfo = new overlay.NicoLiveAPI.NicoChannelListInfo();
                            }
                            else if ("radio".Equals(value))
                            {
                                channelListInfo = new overlay.NicoLiveAPI.NicoRadioChannelListInfo();
                            }
                            else if ("bs".Equals(value))
                            {
                                channelListInfo = new overlay.NicoLiveAPI.NicoBsChannelListInfo();
                            }
                            else
                            {
                                throw new TCException("実況履歴パッケージファイル不正(Code133)");
                            }
                            value = reader.GetAttribute("id");
                            try
                            {
                                channelListInfo.channelId = Int32.Parse(value);
                            }
                            catch (Exception)
                            {
                                throw new TCException("実況履歴パッケージファイル不正(Code134)");
                            }
                            value = reader.GetAttribute("no");
                            try
                            {
                                channelListInfo.no = Int32.Parse(value);
                            }
                            catch (Exception)
                            {
                                throw new TCException("実況履歴パッケージファイル不正(Code135)");
                            }
                            value = reader.GetAttribute("name");
                            channelListInfo.channelName = value;
                            value = reader.GetAttribute("videoId");
                            channelListInfo.videoId = value;
                            // channelType is read from the object created above, so only a radio
                            // channel reads radikoId.
                            if (channelListInfo.channelType == DalvoDex.overlay.NicoLiveAPI.NicoChannelType.radio)
                            {
                                value = reader.GetAttribute("radikoId");
                                ((DalvoDex.overlay.NicoLiveAPI.NicoRadioChannelListInfo)channelListInfo).radikoId = value;
                            }
                            this.realiveInfo.liveMedia.channelListInfo = channelListInfo;
                        }
                            #endregion
                            #region NGList
                        else if (reader.LocalName.Equals("NGList"))
                        {
                            // An NGList element starts a new list, so the package's NG entries
                            // replace the current list rather than being added to it.
                            isNGInfo = true;
                            this.ngList = new List<NGInfo>();
                        }
                        else if (reader.LocalName.Equals("NGInfo"))
                        {
                            if (!isNGInfo)
                            {
                                throw new TCException("実況履歴パッケージファイル不正(Code271)");
                            }
                            NGInfo ngInfo = new NGInfo();
                            value = reader.GetAttribute("type");
                            if ("id".Equals(value))
                            {
                                ngInfo.ngType = NGInfoType.id;
                            }
                            else if ("comment".Equals(value))
                            {
                                ngInfo.ngType = NGInfoType.comment;
                            }
                            else
                            {
                                throw new TCException("オプションファイル不正(Code272)");
                            }
                            ngInfo.text = reader.GetAttribute("text");
                            if (ngInfo.text == null || ngInfo.text.Trim().Length == 0)
                            {
                                throw new TCException("オプションファイル不正(Code273)");
                            }
                            value = reader.GetAttribute("regexp");
                            try
                            {
                                ngInfo.isRegExp = Boolean.Parse(value);
                            }
                            catch (Exception)
                            {
                                throw new TCException("実況履歴パッケージファイル不正(Code274)");
                            }
                            // An entry is added only when NGUtils.isNGSet returns false for it
                            // against the entries read so far.
                            if (!NGUtils.isNGSet(ngInfo, this.ngList))
                            {
                                this.ngList.Add(ngInfo);
                            }
                        }
                            #endregion
                            #region tags
                        else if (reader.LocalName.Equals("tags"))
                        {
                            // tagNameList collects the ancestor names in document order, root
                            // first, as writeCategoryInfo writes them. The list is created once
                            // and then only appended to.
                            isTags = true;
                            if (this.tagNameList == null)
                            {
                                this.tagNameList = new List<string>();
                            }
                        }
                        else if (reader.LocalName.Equals("tag"))
                        {
                            // A tag outside a tags element, or a tag with a blank value, stops the
                            // import.
                            if (!isTags)
                            {
                                throw new TCException("実況履歴パッケージファイル不正(Code274)");
                            }
                            value = reader.GetAttribute("value");
                            if (value == null || value.Trim().Length == 0)
                            {
                                throw new TCException("実況履歴パッケージファイル不正(Code274)");
                            }
                            this.tagNameList.Add(value);
                        }
                        #endregion
                        // A self-closing tag produces no end node, so the depth and the open
                        // filelist, NGList and tags windows are reset here. For example, an empty
                        // <filelist count="0" filetype="dat" /> closes the file window at once.
                        if (reader.IsEmptyElement)
                        {
                            nCount--;
                            if (reader.LocalName.Equals("filelist"))
                            {
                                isReadFileList = false;
                            }
                            else if (reader.LocalName.Equals("category"))
                            {
                                this.category = categoryList[categoryList.Count - 1];
                                categoryList.Remove(category);
                                if (categoryList.Count == 0)
                                {
                                    this.historyList.Add(this.category);
                                }
                                else
                                {
                                    categoryList[categoryList.Count - 1].childs.Add(this.category);
                                }
                            }
                            else if (reader.LocalName.Equals("NGList"))
                            {
                                isNGInfo = false;
                            }
                            else if (reader.LocalName.Equals("tags"))
                            {
                                isTags = false;
                            }
                        }
                    }
                    else if (reader.NodeType == XmlNodeType.EndElement)
                    {
                        // End tags close the windows that their start tags opened, and recordInfo
                        // needs no action.
                        if (reader.LocalName.Equals("recordInfo"))
                        {
                        }
                        else if (reader.LocalName.Equals("category"))
                        {
                            this.category = categoryList[categoryList.Count - 1];
                            categoryList.Remove(category);
                            if (categoryList.Count == 0)
                            {
                                this.historyList.Add(this.category);
                            }
                            else
                            {
                                categoryList[categoryList.Count - 1].childs.Add(this.category);
                            }
                        }
                        else if (reader.LocalName.Equals("livemedia"))
                        {
                            isBaseInfo = false;
                        }
                        else if (reader.LocalName.Equals("filelist"))
                        {
                            isReadFileList = false;
                        }
                        else if (reader.LocalName.Equals("NGList"))
                        {
                            isNGInfo = false;
                        }
                        else if (reader.LocalName.Equals("tags"))
                        {
                            isTags = false;
                        }
                        // The depth falls on every end tag, matching the rise on its start tag.
                        nCount--;
                    }
                }

            }
            finally
            {
                // The reader is closed whether the read succeeds or throws. This method sets
                // neither isLoad nor isLoadError; loadPackageFile sets them.
                if (reader != null)
                {
                    reader.Close();
                }
            }
        }
        /// <summary>
        /// 記録情報要素チェック(パッケージ用)
        /// </summary>
        /// <param name="reader"></param>
        /// <param name="nCount"></param>
        /// <returns></returns>
        private Boolean checkPackageElement(XmlTextReader reader, int nCount)
        {
            // This is the depth table for packages. Depth 1 allows recordInfo. Depth 2 allows
            // dalvodex, live, NGList, tags and filelist. Depth 3 allows realive, livemedia,
            // NGInfo, file and tag. Depth 4 allows live2ch, twitter and niconico. Any other name
            // at a depth, and any depth above 4, returns false. The table checks depth only, so
            // the window flags in loadRecordInfoFile decide which parent an element belongs to.
            Boolean result = false;

            switch (nCount)
            {
                case 1:
                    if (reader.LocalName.Equals("recordInfo"))
                    {
                        result = true;
                    }
                    break;

                case 2:
                    if (reader.LocalName.Equals("dalvodex")
                        || reader.LocalName.Equals("live")
                        || reader.LocalName.Equals("NGList")
                        || reader.LocalName.Equals("tags")
                        || reader.LocalName.Equals("filelist"))
                    {
                        result = true;
                    }
                    break;

                case 3:
                    if (reader.LocalName.Equals("realive")
                        || reader.LocalName.Equals("livemedia")
                        || reader.LocalName.Equals("NGInfo")
                        || reader.LocalName.Equals("file")
                        || reader.LocalName.Equals("tag"))
                    {
                        result = true;
                    }
                    break;

                case 4:
                    if (reader.LocalName.Equals("live2ch")
                        || reader.LocalName.Equals("twitter")
                        || reader.LocalName.Equals("niconico"))
                    {
                        result = true;
                    }
                    break;
            }
            return result;
        }

        /// <summary>
        /// 一時ディレクトリ削除
        /// </summary>
        public void deleteTmpDirectory()
        {
            // Removes the folder that loadPackageFile created, together with the extracted
            // recordings. Nothing is done when no import has set the path.
            if (this.packageExtractaDir == null)
            {
                return;
            }
            try
            {
                if (!Directory.Exists(this.packageExtractaDir))
                {
                    // A folder that is already gone only clears the stored path.
                    this.packageExtractaDir = null;
                    return;
                }
                // The path is cleared only after the recursive delete succeeds. If deletion fails,
                // for example while a file is open, the error is swallowed and the path stays, so
                // a later call can try again.
                Directory.Delete(this.packageExtractaDir, true);
                this.packageExtractaDir = null;
            }
            catch
            {
            }
        }

        /// <summary>
        /// 実況情報読み込み
        /// </summary>
        public void loadFromFile()
        {
            string value;
            // Each flag opens a window between a start tag and its end tag in which certain
            // children are allowed. overlay allows diff. livemedia allows the three media
            // elements. filelist allows file. viewOption and liveMediaOption allow their own
            // settings. NGList allows NGInfo, and graphViewOption allows the graph elements.
            Boolean isRealiveBaseInfo = false;
            Boolean isBaseInfo = false;
            Boolean isReadFileList = false;
            Boolean isViewOption = false;
            Boolean isLiveMediaOption = false;
            Boolean isNGInfo = false;
            Boolean isGraphInfo = false;
            int fileCountRead = 0;
            // b2type carries the board type from livemedia to media2ch inside optionInfo, so the
            // board options are stored under the right board. It stays net when the file has no
            // 2ch media.
            Board2chType b2type = Board2chType.net;

            ErrorInfo.Instance.ClearError();
            XmlTextReader reader = null;
            int nCount = 0;
            try
            {
                // Without a history path, or without the file, the method returns quietly with
                // isLoad still false, so a later loadCategory walk tries this entry again.
                if (this.historyFileName == null)
                {
                    return;
                }

                if (!File.Exists(this.historyFileName))
                {
                    return;
                }
                reader = new XmlTextReader(this.historyFileName);

                // Skips the declaration that FileSave writes. The depth count below depends on the
                // root element being the first element read.
                reader.Read();
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        nCount++;

                        // 規約にない要素？
                        if (!this.checkElement(reader, nCount))
                        {
                            throw new TCException("実況履歴ファイル不正(Code001)");
                        }

                        if (reader.LocalName.Equals("history"))
                        {
                            value = reader.GetAttribute("version");
                            if (value != null && value.Length > 0)
                            {
                                // fileVersion is kept on the entry. It later decides whether
                                // livemedia must carry boardtype, which is required from version
                                // 4.
                                this.fileVersion = Decimal.Parse(value, System.Globalization.CultureInfo.InvariantCulture);
                                if (this.fileVersion > this.file_version)
                                {
                                    throw new TCException("未サポート実況履歴ファイル");
                                }
                            }
                            else
                            {
                                throw new TCException("バージョン不正ファイル");
                            }
                            value = reader.GetAttribute("id");
                            if (value == null || value.Trim().Length == 0)
                            {
                                throw new TCException("id不正");
                            }
                            this.historyId = value;
                            value = reader.GetAttribute("name");
                        }
                        else if (reader.LocalName.Equals("live"))
                        {
                            value = reader.GetAttribute("start");
                            try
                            {
                                this.startDate = DateTime.Parse(value);
                            }
                            catch (Exception)
                            {
                                throw new TCException("live:startの値不正");
                            }
                            value = reader.GetAttribute("end");
                            try
                            {
                                this.endDate = DateTime.Parse(value);
                            }
                            catch (Exception)
                            {
                                throw new TCException("live:endの値不正");
                            }
                        }
                        else if (reader.LocalName.Equals("filelist"))
                        {
                            isReadFileList = true;
                            fileCountRead = 0;
                            value = reader.GetAttribute("filetype");
                            // The accepted values are the same as in packages: dat for 2ch, xml or
                            // json for Twitter, and xml for niconico, with a blank value falling
                            // back by media.
                            if (this.realiveInfo.liveMedia.media == LiveMediaEnum.live2ch)
                            {
                                if (value == null || value.Trim().Length == 0)
                                {
                                    value = FILE_TYPE_DAT;
                                }
                                else if (!FILE_TYPE_DAT.Equals(value))
                                {
                                    throw new TCException("実況履歴ファイル不正(Code022)");
                                }
                                this.fileType = value;
                            }
                            else if (this.realiveInfo.liveMedia.media == LiveMediaEnum.twitter)
                            {
                                if (value == null || value.Trim().Length == 0)
                                {
                                    value = FILE_TYPE_XML;
                                }
                                else if (!FILE_TYPE_XML.Equals(value)
                                    && !FILE_TYPE_JSON.Equals(value))
                                {
                                    throw new TCException("実況履歴ファイル不正(Code031)");
                                }
                                this.fileType = value;
                            }
                            else if (this.realiveInfo.liveMedia.media == LiveMediaEnum.liveNico)
                            {
                                if (value == null || value.Trim().Length == 0)
                                {
                                    value = FILE_TYPE_XML;
                                }
                                else if (!FILE_TYPE_XML.Equals(value))
                                {
                                    throw new TCException("実況履歴ファイル不正(Code041)");
                                }
                                this.fileType = value;
                            }
                        }
                        else if (reader.LocalName.Equals("file"))
                        {
                            if (!isReadFileList)
                            {
                                throw new TCException("実況履歴ファイル不正(Code052)");
                            }
                            value = reader.GetAttribute("index");
                            if (value == null || value.Trim().Length == 0)
                            {
                                throw new TCException("file:index不正");
                            }
                            string fileName = reader.GetAttribute("name");
                            if (fileName == null || fileName.Trim().Length == 0)
                            {
                                throw new TCException("file:name不正");
                            }
                            try
                            {
                                int idx = Int32.Parse(value);
                                // History files hold full paths. A path that is already listed, or
                                // whose file no longer exists, is skipped and counted in
                                // fileCountRead. An existing path is inserted at idx only when the
                                // list minus skipped entries already holds more than idx items;
                                // otherwise it is appended. For example, on an empty list with
                                // indexes 1, 2, 3 where file b is gone: a is appended, b is
                                // skipped (count 1), and 1 - 1 > 3 is false, so c is appended,
                                // giving [a, c].
                                if (!this.fileList.Contains(fileName))
                                {
                                    if (File.Exists(fileName))
                                    {
                                        if (this.fileList.Count - fileCountRead > idx)
                                        {
                                            this.fileList.Insert(idx, fileName);
                                        }
                                        else
                                        {
                                            this.fileList.Add(fileName);
                                        }
                                        idx -= fileCountRead;
                                    }
                                    else
                                    {
                                        fileCountRead++;
                                    }
                                }
                                else
                                {
                                    fileCountRead++;
                                }
                            }
                            catch (Exception)
                            {
                                throw new TCException("file:index不正");
                            }
                        }
                            #region userOption
                        else if (reader.LocalName.Equals("dalvodex"))
                        {
                            // Each dalvodex element replaces realiveInfo with a new object. The
                            // attributes then set the id, the name, the type and, when present,
                            // the run mode.
                            this.realiveInfo = new RealiveInfo();
                            value = reader.GetAttribute("id");
                            if (value == null || value.Trim().Length == 0)
                            {
                                throw new TCException("実況履歴ファイル不正(Code062)");
                            }
                            this.realiveInfo.Id = value;
                            value = reader.GetAttribute("name");
                            this.realiveInfo.RealiveName = value;

                            value = reader.GetAttribute("type");
                            if (value != null)
                            {
                                if ("normal".Equals(value))
                                {
                                    this.realiveInfo.realiveType = RealiveType.normal;
                                }
                                else if ("melnelin".Equals(value))
                                {
                                    this.realiveInfo.realiveType = RealiveType.melnelin;
                                }
                                else
                                {
                                    throw new Exception("実況履歴ファイル不正(Code063)");
                                }
                            }
                            else
                            {
                                this.realiveInfo.realiveType = RealiveType.normal;
                            }
                            if (this.realiveInfo.realiveType == RealiveType.melnelin)
                            {
                                value = reader.GetAttribute("tcnoteid");
                                if (value == null)
                                {
                                    throw new Exception("実況履歴ファイル不正(Code064)");
                                }
                                this.realiveInfo.melneLinId = value;
                            }
                            
                            // runMode is optional, and when it is absent the new RealiveInfo keeps
                            // its default run mode. FileSave writes the attribute for normal and
                            // silent.
                            value = reader.GetAttribute("runMode");
                            if (value != null)
                            {
                                if ("normal".Equals(value))
                                {
                                    this.realiveInfo.realiveRunMode = RealiveRunMode.normal;
                                }
                                else if ("silent".Equals(value))
                                {
                                    this.realiveInfo.realiveRunMode = RealiveRunMode.silent;
                                }
                                else
                                {
                                    throw new Exception("実況ファイル不正(Code065)");
                                }
                            }
                            
                        }
                        else if (reader.LocalName.Equals("realive"))
                        {
                            if (this.realiveInfo == null)
                            {
                                throw new TCException("実況履歴ファイル不正(Code071)");
                            }
                            // History files always load as once schedules, and the attributes
                            // below fill a new OnceScheduleInfo.
                            this.realiveInfo.scheduleInfo.scheduleMode = RealiveScheduleMode.once;
                            switch (this.realiveInfo.scheduleInfo.scheduleMode)
                            {
                                // ワンスは決めうち
                                case RealiveScheduleMode.once:
                                    break;

                                case RealiveScheduleMode.daily:
                                    break;

                                case RealiveScheduleMode.weekly:
                                    break;
                            }
                            this.realiveInfo.scheduleInfo.once = new OnceScheduleInfo();
                            value = reader.GetAttribute("setdate");
                            if (value != null)
                            {
                                try
                                {
                                    this.realiveInfo.scheduleInfo.once.liveDateFlag = Boolean.Parse(value);
                                }
                                catch (Exception)
                                {
                                    throw new TCException("実況履歴ファイル不正(Code072)");
                                }
                            }
                            value = reader.GetAttribute("date");
                            try
                            {
                                this.realiveInfo.scheduleInfo.once.liveDate = DateTime.Parse(value);
                            }
                            catch (Exception)
                            {
                                throw new TCException("実況履歴ファイル不正(Code073)");
                            }
                            value = reader.GetAttribute("isEndDate");
                            if (value != null)
                            {
                                try
                                {
                                    this.realiveInfo.scheduleInfo.once.isEndDate = Boolean.Parse(value);
                                }
                                catch (Exception)
                                {
                                    throw new Exception("実況履歴ファイル不正(Code074)");
                                }
                            }
                            else
                            {
                                this.realiveInfo.scheduleInfo.once.isEndDate = false;
                            }
                            // endDate is required and must parse only when isEndDate is true,
                            // which is also the only case in which FileSave writes it.
                            if (this.realiveInfo.scheduleInfo.once.isEndDate)
                            {
                                value = reader.GetAttribute("endDate");
                                try
                                {
                                    this.realiveInfo.scheduleInfo.once.endDate = DateTime.Parse(value);
                                }
                                catch (Exception)
                                {
                                    throw new Exception("実況履歴ファイル不正(Code075)");
                                }
                            }
                        }
                            #endregion
                            #region appOption
                        else if (reader.LocalName.Equals("application"))
                        {
                            // application holds the external program's path and arguments.
                            // FileSave writes it, together with overlay, only when a program path
                            // is set.
                            if (this.realiveInfo == null)
                            {
                                throw new TCException("実況履歴ファイル不正(Code081)");
                            }
                            value = reader.GetAttribute("filename");
                            this.realiveInfo.appInfo.AppPath = value;
                            value = reader.GetAttribute("args");
                            this.realiveInfo.appInfo.Args = value;
                        }
                        else if (reader.LocalName.Equals("overlay"))
                        {
                            value = reader.GetAttribute("positionmode");
                            // A positionmode value that none of these branches matches leaves the
                            // current mode unchanged.
                            if ("each".Equals(value))
                            {
                                this.realiveInfo.appInfo.positionMode = PositionMode.targetLeftTopRightBottom;
                            }
                            else if ("bothleft".Equals(value))
                            {
                                this.realiveInfo.appInfo.positionMode = PositionMode.targetBothLeftTop;
                            }
                            else if ("bothright".Equals(value))
                            {
                                this.realiveInfo.appInfo.positionMode = PositionMode.targetBothRightBottom;
                            }
                            else if ("topfixed".Equals(value))
                            {
                                this.realiveInfo.appInfo.positionMode = PositionMode.targetTopFixed;
                            }
                            else if ("bottomfixed".Equals(value))
                            {
                                this.realiveInfo.appInfo.positionMode = PositionMode.targetBottomFixed;
                            }
                            // isRealiveBaseInfo allows diff elements until the overlay end tag.
                            isRealiveBaseInfo = true;
                        }
                        else if (reader.LocalName.Equals("diff"))
                        {
                            if (this.realiveInfo == null)
                            {
                                throw new TCException("実況履歴ファイル不正(Code091)");
                            }
                            if (!isRealiveBaseInfo)
                            {
                                throw new TCException("実況履歴ファイル不正(Code092)");
                            }
                            // All four diff offsets are required integers, and any missing or
                            // non-numeric value stops the load.
                            value = reader.GetAttribute("left");
                            try
                            {
                                this.realiveInfo.appInfo.diffLeft = Int32.Parse(value);
                            }
                            catch (Exception)
                            {
                                throw new TCException("diff:leftの値不正");
                            }
                            value = reader.GetAttribute("top");
                            try
                            {
                                this.realiveInfo.appInfo.diffTop = Int32.Parse(value);
                            }
                            catch (Exception)
                            {
                                throw new TCException("diff:topの値不正");
                            }
                            value = reader.GetAttribute("right");
                            try
                            {
                                this.realiveInfo.appInfo.diffRight = Int32.Parse(value);
                            }
                            catch (Exception)
                            {
                                throw new TCException("diff:rightの値不正");
                            }
                            value = reader.GetAttribute("bottom");
                            try
                            {
                                this.realiveInfo.appInfo.diffBottom = Int32.Parse(value);
                            }
                            catch (Exception)
                            {
                                throw new TCException("diff:bottomの値不正");
                            }
                        }
                            #endregion
                            #region liveRoomType
                        else if (reader.LocalName.Equals("livemedia"))
                        {
                            if (this.realiveInfo == null)
                            {
                                throw new TCException("実況履歴ファイル不正(Code101)");
                            }
                            // Media parsing is the same as in packages, except that the boardtype
                            // requirement depends on fileVersion from the history element.
                            value = reader.GetAttribute("type");
                            if ("2ch".Equals(value))
                            {
                                this.realiveInfo.liveMedia.media = LiveMediaEnum.live2ch;
                                if (this.fileVersion >= this.file_version_4)
                                {
                                    value = reader.GetAttribute("boardtype");
                                    if ("net".Equals(value))
                                    {
                                        b2type = Board2chType.net;
                                    }
                                    else if ("open".Equals(value))
                                    {
                                        b2type = Board2chType.open;
                                    }
                                    else if ("sc".Equals(value))
                                    {
                                        b2type = Board2chType.sc;
                                    }
                                    else
                                    {
                                        throw new TCException("実況ファイル不正(Code102)");
                                    }
                                }
                                else
                                {
                                    b2type = Board2chType.net;
                                }
                                this.realiveInfo.liveMedia.boardType = b2type;
                            }
                            else if ("twitter".Equals(value))
                            {
                                this.realiveInfo.liveMedia.media = LiveMediaEnum.twitter;
                            }
                            else if ("nicojk".Equals(value))
                            {
                                this.realiveInfo.liveMedia.media = LiveMediaEnum.liveNico;
                            }
                            else
                            {
                                throw new TCException("livemedia:typeの値不正");
                            }
                            isBaseInfo = true;
                        }
                        else if (reader.LocalName.Equals("live2ch"))
                        {
                            if (this.realiveInfo == null)
                            {
                                throw new TCException("実況履歴ファイル不正(Code111)");
                            }
                            if (!isBaseInfo)
                            {
                                throw new TCException("実況履歴ファイル不正(Code112)");
                            }
                            value = reader.GetAttribute("regexp");
                            try
                            {
                                this.realiveInfo.liveMedia.useRegExp = Boolean.Parse(value);
                            }
                            catch (Exception)
                            {
                                throw new TCException("live2ch:regexpの値不正");
                            }
                            value = reader.GetAttribute("threadname");
                            this.realiveInfo.liveMedia.thread = value;
                            string boardName = reader.GetAttribute("boardname");
                            string boardUrl = reader.GetAttribute("boardurl");
                            this.realiveInfo.liveMedia.boardInfo = new Board2chInfo(boardName, boardUrl, b2type);
                        }
                        else if (reader.LocalName.Equals("twitter"))
                        {
                            if (this.realiveInfo == null)
                            {
                                throw new TCException("実況履歴ファイル不正(Code121)");
                            }
                            if (!isBaseInfo)
                            {
                                throw new TCException("実況履歴ファイル不正(Code122)");
                            }
                            value = reader.GetAttribute("hash");
                            this.realiveInfo.liveMedia.HashTag = value;
                        }
                        else if (reader.LocalName.Equals("niconico"))
                        {
                            if (this.realiveInfo == null)
                            {
                                throw new TCException("実況ファイル不正(Code131)");
                            }
                            if (!isBaseInfo)
                            {
                                throw new TCException("実況ファイル不正(Code132)");
                            }
                            value = reader.GetAttribute("type");
                            DalvoDex.overlay.NicoLiveAPI.NicoChannelListInfo channelListInfo = null;
                            if ("tv".Equals(value))
                            {
                                channelListInfo = new overlay.NicoLiveAPI.NicoChannelListInfo();
                            }
                            else if ("radio".Equals(value))
                            {
                                channelListInfo = new overlay.NicoLiveAPI.NicoRadioChannelListInfo();
                            }
                            else if ("bs".Equals(value))
                            {
                                channelListInfo = new overlay.NicoLiveAPI.NicoBsChannelListInfo();
                            }
                            else
                            {
                                throw new TCException("実況ファイル不正(Code133)");
                            }
                            value = reader.GetAttribute("id");
                            try
                            {
                                channelListInfo.channelId = Int32.Parse(value);
                            }
                            catch (Exception)
                            {
                                throw new TCException("実況ファイル不正(Code134)");
                            }
                            value = reader.GetAttribute("no");
                            try
                            {
                                channelListInfo.no = Int32.Parse(value);
                            }
                            catch (Exception)
                            {
                                throw new TCException("実況ファイル不正(Code135)");
                            }
                            value = reader.GetAttribute("name");
                            channelListInfo.channelName = value;
                            value = reader.GetAttribute("videoId");
                            channelListInfo.videoId = value;
                            if (channelListInfo.channelType == DalvoDex.overlay.NicoLiveAPI.NicoChannelType.radio)
                            {
                                value = reader.GetAttribute("radikoId");
                                ((DalvoDex.overlay.NicoLiveAPI.NicoRadioChannelListInfo)channelListInfo).radikoId = value;
                            }
                            this.realiveInfo.liveMedia.channelListInfo = channelListInfo;
                        }
                            #endregion
                            #region optionInfo
                        else if (reader.LocalName.Equals("optionInfo"))
                        {
                            // optionInfo starts as a copy of the list-wide options, so any setting
                            // the file leaves out keeps the list's value. Without a list, or
                            // without list options, a new OptionInfo with its own defaults is
                            // used.
                            if (this.historyList != null && this.historyList.optionInfo != null)
                            {
                                this.optionInfo = this.historyList.optionInfo.Clone();
                            }
                            else
                            {
                                this.optionInfo = new OptionInfo();
                            }
                        }
                        else if (reader.LocalName.Equals("viewOption"))
                        {
                            // viewOption needs optionInfo to exist, so it must come after the
                            // optionInfo start tag.
                            if (this.optionInfo == null)
                            {
                                throw new TCException("実況履歴ファイル不正(Code151)");
                            }
                            isViewOption = true;
                        }
                        else if (reader.LocalName.Equals("font"))
                        {
                            if (this.optionInfo == null)
                            {
                                throw new TCException("実況履歴ファイル不正(Code161)");
                            }
                            if (!isViewOption)
                            {
                                throw new TCException("実況履歴ファイル不正(Code162)");
                            }
                            value = reader.GetAttribute("type");
                            // Font sizes must lie between 6 and 50. An out-of-range or unreadable
                            // size falls back to 12 for small, 20 for normal and 28 for large; for
                            // example, normal size 60 is stored as 20. Decimal.Parse uses the
                            // current culture, as does the decimal ToString in FileSave. A font
                            // element with an unknown type is ignored.
                            if ("small".Equals(value))
                            {
                                this.optionInfo.smallFont = reader.GetAttribute("name");
                                value = reader.GetAttribute("size");
                                try
                                {
                                    this.optionInfo.smallSize = Decimal.Parse(value);
                                    if (this.optionInfo.smallSize < 6
                                        || this.optionInfo.smallSize > 50)
                                    {
                                        this.optionInfo.smallSize = 12;
                                    }
                                }
                                catch (Exception)
                                {
                                    this.optionInfo.smallSize = 12;
                                }
                            }
                            else if ("normal".Equals(value))
                            {
                                this.optionInfo.normalFont = reader.GetAttribute("name");
                                value = reader.GetAttribute("size");
                                try
                                {
                                    this.optionInfo.normalSize = Decimal.Parse(value);
                                    if (this.optionInfo.normalSize < 6
                                        || this.optionInfo.normalSize > 50)
                                    {
                                        this.optionInfo.normalSize = 20;
                                    }
                                }
                                catch (Exception)
                                {
                                    this.optionInfo.normalSize = 20;
                                }
                            }
                            else if ("large".Equals(value))
                            {
                                this.optionInfo.largeFont = reader.GetAttribute("name");
                                value = reader.GetAttribute("size");
                                try
                                {
                                    this.optionInfo.largeSize = Decimal.Parse(value);
                                    if (this.optionInfo.largeSize < 6
                                        || this.optionInfo.largeSize > 50)
                                    {
                                        this.optionInfo.largeSize = 28;
                                    }
                                }
                                catch (Exception)
                                {
                                    this.optionInfo.largeSize = 28;
                                }
                            }
                        }
                        else if (reader.LocalName.Equals("commentSpeed"))
                        {
                            if (this.optionInfo == null)
                            {
                                throw new TCException("実況履歴ファイル不正(Code171)");
                            }
                            if (!isViewOption)
                            {
                                throw new TCException("実況履歴ファイル不正(Code172)");
                            }
                            value = reader.GetAttribute("rate");
                            try
                            {
                                // Comment speed is kept only between 20 and 500. Any other value,
                                // including one that does not parse, becomes 100.
                                this.optionInfo.commentSpeed = Decimal.Parse(value);
                                if (this.optionInfo.commentSpeed < 20
                                    || this.optionInfo.commentSpeed > 500)
                                {
                                    this.optionInfo.commentSpeed = 100;
                                }
                            }
                            catch (Exception)
                            {
                                this.optionInfo.commentSpeed = 100;
                            }
                        }
                        else if (reader.LocalName.Equals("upDownViewTime"))
                        {
                            if (this.optionInfo == null)
                            {
                                throw new TCException("実況履歴ファイル不正(Code181)");
                            }
                            if (!isViewOption)
                            {
                                throw new TCException("実況履歴ファイル不正(Code182)");
                            }
                            value = reader.GetAttribute("time");
                            try
                            {
                                // Times between 1 and 10 are kept, and other numbers become 2.5. A
                                // value that does not parse stops the load with Code183, whereas
                                // unreadable font and speed values fall back to a default.
                                this.optionInfo.upDownViewTime = Decimal.Parse(value);
                                if (this.optionInfo.upDownViewTime < 1
                                    || this.optionInfo.upDownViewTime > 10)
                                {
                                    this.optionInfo.upDownViewTime = 2.5M;
                                }
                            }
                            catch (Exception)
                            {
                                throw new TCException("実況履歴ファイル不正(Code183)");
                            }
                        }
                        else if (reader.LocalName.Equals("commentColor"))
                        {
                            if (this.optionInfo == null)
                            {
                                throw new TCException("実況履歴ファイル不正(Code191)");
                            }
                            if (!isViewOption)
                            {
                                throw new TCException("実況履歴ファイル不正(Code192)");
                            }
                            value = reader.GetAttribute("value");
                            // The color string must pass TenUtils.checkColor; if it does not, the
                            // whole load fails.
                            if (!TenUtils.checkColor(value))
                            {
                                throw new TCException("実況履歴ファイル不正(Code193)");
                            }
                            this.optionInfo.commentColor = value;
                        }
                        else if (reader.LocalName.Equals("commentShadow"))
                        {
                            if (!isViewOption)
                            {
                                throw new TCException("オプションファイル不正(Code201)");
                            }
                            // value must parse as a boolean, and anything else stops the load.
                            value = reader.GetAttribute("value");
                            try
                            {
                                this.optionInfo.commentShadow = Boolean.Parse(value);
                            }
                            catch (Exception)
                            {
                                throw new TCException("オプションファイル不正(Code202)");
                            }
                        }
                        else if (reader.LocalName.Equals("liveMediaOption"))
                        {
                            if (this.optionInfo == null)
                            {
                                throw new TCException("実況履歴ファイル不正(Code211)");
                            }
                            isLiveMediaOption = true;
                        }
                        else if (reader.LocalName.Equals("media2ch"))
                        {
                            if (this.optionInfo == null)
                            {
                                throw new TCException("実況履歴ファイル不正(Code221)");
                            }
                            if (!isLiveMediaOption)
                            {
                                throw new TCException("実況履歴ファイル不正(Code222)");
                            }
                            // A new Option2ch replaces the stored one for the board type found in
                            // livemedia. Board settings that the file leaves out therefore take
                            // Option2ch's defaults, not the list's. For example, board open with
                            // nextRes absent gives optionOpen2ch a nextListViewPos of 900.
                            Option2ch option2ch = new Option2ch();
                            option2ch.boardType = b2type;
                            switch (b2type)
                            {
                                case Board2chType.net:
                                    this.optionInfo.option2chnet = option2ch;
                                    break;
                                case Board2chType.open:
                                    this.optionInfo.optionOpen2ch = option2ch;
                                    break;
                                case Board2chType.sc:
                                    this.optionInfo.option2chsc  = option2ch;
                                    break;
                            }
                            value = reader.GetAttribute("nextRes");
                            try
                            {
                                option2ch.nextListViewPos = Int32.Parse(value);
                            }
                            catch (Exception)
                            {
                                // nextRes falls back to 900 and interval falls back to 5000 when
                                // they are missing or do not parse.
                                option2ch.nextListViewPos = 900;
                            }
                            value = reader.GetAttribute("interval");
                            try
                            {
                                option2ch.TimeLineInterval = Int32.Parse(value);
                            }
                            catch (Exception)
                            {
                                option2ch.TimeLineInterval = 5000;
                            }
                            // A range that does not parse leaves TimeLineRange at the new object's
                            // default.
                            value = reader.GetAttribute("range");
                            try
                            {
                                int l = Int32.Parse(value);
                                option2ch.TimeLineRange = l;
                            }
                            catch (Exception)
                            {
                            }
                            // A missing autoSelectMode means none. FileSave writes the attribute
                            // only for newest, oldest, most and fewest, and any other text stops
                            // the load.
                            value = reader.GetAttribute("autoSelectMode");
                            if (value == null)
                            {
                                option2ch.autoThreadSelectMode = AutoThreadSelectMode.none;
                            }
                            else
                            {
                                if (value.Equals("newest"))
                                {
                                    option2ch.autoThreadSelectMode = AutoThreadSelectMode.newest;
                                }
                                else if ("oldest".Equals(value))
                                {
                                    option2ch.autoThreadSelectMode = AutoThreadSelectMode.oldest;
                                }
                                else if ("most".Equals(value))
                                {
                                    option2ch.autoThreadSelectMode = AutoThreadSelectMode.most;
                                }
                                else if ("fewest".Equals(value))
                                {
                                    option2ch.autoThreadSelectMode = AutoThreadSelectMode.fewest;
                                }
                                else
                                {
                                    throw new TCException("実況履歴ファイル不正(Code231)");
                                }
                            }
                        }
                        else if (reader.LocalName.Equals("twitterOption"))
                        {
                            if (this.optionInfo == null)
                            {
                                throw new TCException("実況履歴ファイル不正(Code241)");
                            }
                            if (!isLiveMediaOption)
                            {
                                throw new TCException("実況履歴ファイル不正(Code242)");
                            }
                            // interval falls back to 1000 when it cannot be read, while a bad
                            // range keeps the current value. These values go into the twitter
                            // options of this entry's optionInfo.
                            value = reader.GetAttribute("interval");
                            try
                            {
                                this.optionInfo.twitter.TimeLineInterval = Int32.Parse(value);
                            }
                            catch (Exception)
                            {
                                this.optionInfo.twitter.TimeLineInterval = 1000;
                            }
                            value = reader.GetAttribute("range");
                            try
                            {
                                int l = Int32.Parse(value);
                                this.optionInfo.twitter.TimeLineRange = l;
                            }
                            catch (Exception)
                            {
                            }
                        }
                        else if (reader.LocalName.Equals("asciiArtView"))
                        {
                            if (!isLiveMediaOption)
                            {
                                throw new TCException("実況履歴ファイル不正(Code251)");
                            }
                            // Each ascii-art setting that fails to parse keeps the value already
                            // in optionInfo. AAChar is copied as given, or null when it is absent.
                            value = reader.GetAttribute("sethidden");
                            try
                            {
                                this.optionInfo.realive.NotVisibleAAFlag = Boolean.Parse(value);
                            }
                            catch (Exception)
                            {
                            }
                            this.optionInfo.realive.AAChars = reader.GetAttribute("AAChar");
                            value = reader.GetAttribute("AACount");
                            try
                            {
                                this.optionInfo.realive.LeastAACharCount = Int32.Parse(value);
                            }
                            catch (Exception)
                            {
                            }
                        }
                            #endregion
                        #region NGList
                        else if (reader.LocalName.Equals("NGList"))
                        {
                            // In history files NG entries sit inside optionInfo at depth 3, one
                            // level deeper than in packages. A new list replaces the current one.
                            isNGInfo = true;
                            this.ngList = new List<NGInfo>();
                        }
                        else if (reader.LocalName.Equals("NGInfo"))
                        {
                            if (!isNGInfo)
                            {
                                throw new TCException("実況履歴ファイル不正(Code271)");
                            }
                            NGInfo ngInfo = new NGInfo();
                            value = reader.GetAttribute("type");
                            if ("id".Equals(value))
                            {
                                ngInfo.ngType = NGInfoType.id;
                            }
                            else if ("comment".Equals(value))
                            {
                                ngInfo.ngType = NGInfoType.comment;
                            }
                            else
                            {
                                throw new TCException("実況履歴ファイル不正(Code272)");
                            }
                            ngInfo.text = reader.GetAttribute("text");
                            if (ngInfo.text == null || ngInfo.text.Trim().Length == 0)
                            {
                                throw new TCException("実況履歴ファイル不正(Code273)");
                            }
                            value = reader.GetAttribute("regexp");
                            try
                            {
                                ngInfo.isRegExp = Boolean.Parse(value);
                            }
                            catch (Exception)
                            {
                                throw new TCException("実況履歴ファイル不正(Code274)");
                            }
                            if (!NGUtils.isNGSet(ngInfo, this.ngList))
                            {
                                this.ngList.Add(ngInfo);
                            }
                        }
                        #endregion
                            #region graph option
                        else if (reader.LocalName.Equals("graphViewOption"))
                        {
                            if (this.optionInfo == null)
                            {
                                throw new TCException("実況履歴ファイル不正(Code281)");
                            }
                            // Finding graphViewOption sets isGraphOption, so FileSave writes the
                            // graph block back on the next save. Each position and size attribute
                            // is optional but must be an integer when present, because FileSave
                            // writes them only when width and height are positive.
                            isGraphInfo = true;
                            this.isGraphOption = true;
                            value = reader.GetAttribute("left");
                            if (value != null)
                            {
                                try
                                {
                                    this.optionInfo.graphViewOption.left = Int32.Parse(value);
                                }
                                catch
                                {
                                    throw new TCException("実況履歴ファイル不正(Code282)");
                                }
                            }
                            value = reader.GetAttribute("top");
                            if (value != null)
                            {
                                try
                                {
                                    this.optionInfo.graphViewOption.top = Int32.Parse(value);
                                }
                                catch
                                {
                                    throw new TCException("実況履歴ファイル不正(Code283)");
                                }
                            }
                            value = reader.GetAttribute("width");
                            if (value != null)
                            {
                                try
                                {
                                    this.optionInfo.graphViewOption.width = Int32.Parse(value);
                                }
                                catch
                                {
                                    throw new TCException("実況履歴ファイル不正(Code284)");
                                }
                            }
                            value = reader.GetAttribute("height");
                            if (value != null)
                            {
                                try
                                {
                                    this.optionInfo.graphViewOption.height = Int32.Parse(value);
                                }
                                catch
                                {
                                    throw new TCException("実況履歴ファイル不正(Code285)");
                                }
                            }
                        }
                        else if (reader.LocalName.Equals("commentGraph"))
                        {
                            if (this.optionInfo == null)
                            {
                                throw new TCException("実況履歴ファイル不正(Code291)");
                            }
                            if (!isGraphInfo)
                            {
                                throw new TCException("実況履歴ファイル不正(Code292)");
                            }
                            // Every graph color must pass TenUtils.checkColor, and every view flag
                            // must parse as a boolean. Otherwise the load stops.
                            value = reader.GetAttribute("color");
                            if (!TenUtils.checkColor(value))
                            {
                                throw new TCException("実況履歴ファイル不正(Code293)");
                            }
                            this.optionInfo.graphViewOption.commentGraphColor = value;
                        }
                        else if (reader.LocalName.Equals("timeLineGraph"))
                        {
                            if (this.optionInfo == null)
                            {
                                throw new TCException("実況履歴ファイル不正(Code301)");
                            }
                            if (!isGraphInfo)
                            {
                                throw new TCException("実況履歴ファイル不正(Code302)");
                            }
                            value = reader.GetAttribute("view");
                            try
                            {
                                this.optionInfo.graphViewOption.isTimeLine = Boolean.Parse(value);
                            }
                            catch
                            {
                                throw new TCException("実況履歴ファイル不正(Code303)");
                            }
                            value = reader.GetAttribute("color");
                            if (!TenUtils.checkColor(value))
                            {
                                throw new TCException("実況履歴ファイル不正(Code304)");
                            }
                            this.optionInfo.graphViewOption.timeLineColor = value;
                        }
                        else if (reader.LocalName.Equals("sumGraph"))
                        {
                            if (this.optionInfo == null)
                            {
                                throw new TCException("実況履歴ファイル不正(Code311)");
                            }
                            if (!isGraphInfo)
                            {
                                throw new TCException("実況履歴ファイル不正(Code312)");
                            }
                            value = reader.GetAttribute("view");
                            try
                            {
                                this.optionInfo.graphViewOption.isSumGraph = Boolean.Parse(value);
                            }
                            catch
                            {
                                throw new TCException("実況履歴ファイル不正(Code313)");
                            }
                            value = reader.GetAttribute("color");
                            if (!TenUtils.checkColor(value))
                            {
                                throw new TCException("実況履歴ファイル不正(Code314)");
                            }
                            this.optionInfo.graphViewOption.sumGraphColor = value;
                        }
                        else if (reader.LocalName.Equals("liveGraphOption"))
                        {
                            if (this.optionInfo == null)
                            {
                                throw new TCException("実況履歴ファイル不正(Code321)");
                            }
                            if (!isGraphInfo)
                            {
                                throw new TCException("実況履歴ファイル不正(Code322)");
                            }
                            value = reader.GetAttribute("mode");
                            // mode must be realtime or all. Any other value, including a missing
                            // attribute, stops the load.
                            if ("realtime".Equals(value))
                            {
                                this.optionInfo.graphViewOption.chartViewMode = LiveChartViewEnum.realtime;
                            }
                            else if ("all".Equals(value))
                            {
                                this.optionInfo.graphViewOption.chartViewMode = LiveChartViewEnum.allview;
                            }
                            else
                            {
                                throw new TCException("実況履歴ファイル不正(Code323)");
                            }
                            // range must be an integer from 1 to 60, and anything else, out of
                            // range or unreadable, stops the load.
                            value = reader.GetAttribute("range");
                            try
                            {
                                int i = Int32.Parse(value);
                                if (i < 1 || i > 60)
                                {
                                    throw new TCException("実況履歴ファイル不正(Code324)");
                                }
                                this.optionInfo.graphViewOption.liveGraphViewRange = i;
                            }
                            catch
                            {
                                throw new TCException("実況履歴ファイル不正(Code325)");
                            }
                            // interval is optional, but when present it must be a decimal from 1
                            // to 60.
                            value = reader.GetAttribute("interval");
                            try
                            {
                                if (value != null)
                                {
                                    decimal m = Decimal.Parse(value);
                                    if (m < 1 || m > 60)
                                    {
                                        throw new TCException("実況履歴ファイル不正(Code326)");
                                    }
                                    this.optionInfo.graphViewOption.graphViewInterval = m;
                                }
                            }
                            catch
                            {
                                throw new TCException("実況履歴ファイル不正(Code327)");
                            }
                        }

                        #endregion
                        // A self-closing element produces no end node, so the depth and the
                        // filelist and NGList windows are reset here. For example, an empty
                        // fileList is saved as <filelist count="0" filetype="dat" />, which must
                        // not leave the file window open.
                        if (reader.IsEmptyElement)
                        {
                            nCount--;
                            if (reader.LocalName.Equals("filelist"))
                            {
                                isReadFileList = false;
                            }
                            else if (reader.LocalName.Equals("NGList"))
                            {
                                isNGInfo = false;
                            }
                        }
                    }
                    else if (reader.NodeType == XmlNodeType.EndElement)
                    {
                        if (reader.LocalName.Equals("history"))
                        {
                            // A history file without an optionInfo block still leaves the entry
                            // with options: a copy of the list's options, or a new OptionInfo when
                            // there is no list.
                            if (this.optionInfo == null)
                            {
                                if (this.historyList != null)
                                {
                                    this.optionInfo = this.historyList.optionInfo.Clone();
                                }
                                else
                                {
                                    this.optionInfo = new OptionInfo();
                                }
                            }
                        }
                        else if (reader.LocalName.Equals("overlay"))
                        {
                            isRealiveBaseInfo = false;
                        }
                        else if (reader.LocalName.Equals("livemedia"))
                        {
                            isBaseInfo = false;
                        }
                        else if (reader.LocalName.Equals("filelist"))
                        {
                            isReadFileList = false;
                        }
                        else if (reader.LocalName.Equals("viewOption"))
                        {
                            isViewOption = false;
                        }
                        else if (reader.LocalName.Equals("liveMediaOption"))
                        {
                            isLiveMediaOption = false;
                        }
                        else if (reader.LocalName.Equals("NGList"))
                        {
                            isNGInfo = false;
                        }
                        else if (reader.LocalName.Equals("graphViewOption"))
                        {
                            isGraphInfo = false;
                        }
                        // The depth falls on every end tag, whatever its name.
                        nCount--;
                    }
                }
                // isLoad marks the entry as read, so loadCategory skips it from now on. Any
                // exception sets isLoadError and is rethrown to the caller.
                this.isLoad = true;
            }
            catch(Exception ex)
            {
                this.isLoadError = true;
                throw ex;
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
            }
        }

        /// <summary>
        /// 記録情報要素チェック
        /// </summary>
        /// <param name="reader"></param>
        /// <param name="nCount"></param>
        /// <returns></returns>
        private Boolean checkElement(XmlTextReader reader, int nCount)
        {
            // This is the depth table for history files. Depth 1 allows history. Depth 2 allows
            // dalvodex, live, optionInfo and filelist. Depth 3 allows realive, application,
            // overlay, livemedia, viewOption, liveMediaOption, file, graphViewOption and NGList.
            // Depth 4 allows diff, the three media elements, the view, media, ascii-art and graph
            // settings, and NGInfo. History files have no tags. Because only depth is checked, the
            // window flags in loadFromFile decide which parent an element belongs to.
            Boolean result = false;

            switch (nCount)
            {
                case 1:
                    if (reader.LocalName.Equals("history"))
                    {
                        result = true;
                    }
                    break;

                case 2:
                    if (reader.LocalName.Equals("dalvodex")
                        || reader.LocalName.Equals("live")
                        || reader.LocalName.Equals("optionInfo")
                        || reader.LocalName.Equals("filelist"))
                    {
                        result = true;
                    }
                    break;

                case 3:
                    if (reader.LocalName.Equals("realive")
                        || reader.LocalName.Equals("application")
                        || reader.LocalName.Equals("overlay")
                        || reader.LocalName.Equals("livemedia")
                        || reader.LocalName.Equals("viewOption")
                        || reader.LocalName.Equals("liveMediaOption")
                        || reader.LocalName.Equals("file")
                        || reader.LocalName.Equals("graphViewOption")
                        || reader.LocalName.Equals("NGList"))
                    {
                        result = true;
                    }
                    break;

                case 4:
                    if (reader.LocalName.Equals("diff")
                        || reader.LocalName.Equals("live2ch")
                        || reader.LocalName.Equals("twitter")
                        || reader.LocalName.Equals("niconico")
                        || reader.LocalName.Equals("font")
                        || reader.LocalName.Equals("commentColor")
                        || reader.LocalName.Equals("upDownViewTime")
                        || reader.LocalName.Equals("commentShadow")
                        || reader.LocalName.Equals("commentSpeed")
                        || reader.LocalName.Equals("media2ch")
                        || reader.LocalName.Equals("twitterOption")
                        || reader.LocalName.Equals("asciiArtView")
                        || reader.LocalName.Equals("commentGraph")
                        || reader.LocalName.Equals("timeLineGraph")
                        || reader.LocalName.Equals("sumGraph")
                        || reader.LocalName.Equals("liveGraphOption")
                        || reader.LocalName.Equals("NGInfo"))
                    {
                        result = true;
                    }
                    break;
            }
            return result;
        }
        /// <summary>
        /// ファイルへ保存
        /// </summary>
        public void saveToFile()
        {
            // FileUtils.saveToFile receives this fixed name, historyFileName and FileSave, and
            // FileSave is called with the path to write the XML to.
            string systemFileName = "実況履歴ファイル";

            FileUtils.saveToFile(systemFileName, this.historyFileName,
                this.FileSave);
        }

        /// <summary>
        /// 実況履歴情報ファイル情報を設定する
        /// </summary>
        public void setHistoryFileName(OptionInfo optionInfo)
        {
            // The history file goes beside the first recording; for example, fileList[0] =
            // D:\rec\123\a.dat gives D:\rec\123\recordInfo.xml. Without recordings it falls back
            // to LiveCommentPath\historyId\recordInfo.xml, the same folder that removeFile falls
            // back to. The optionInfo parameter is used only for that fallback.
            if (this.fileList != null && this.fileList.Count > 0)
            {
                FileInfo f = new FileInfo(this.fileList[0]);
                this.historyFileName = f.DirectoryName + "\\" + history_file;
            }
            else
            {
                this.historyFileName = optionInfo.realive.LiveCommentPath + 
                    "\\" + this.historyId + "\\" + history_file;
            }
        }

        /// <summary>
        /// Writes the history XML in the exact nesting that checkElement and loadFromFile expect.
        /// The element order matters: dalvodex must come before filelist, because the reader uses
        /// the media from it to check filetype.
        /// </summary>
        private void FileSave(string stFileName)
        {
            XmlTextWriter writer = null;
            // The error state held by ErrorInfo.Instance is cleared before writing.
            ErrorInfo.Instance.ClearError();
            try
            {
                writer = new XmlTextWriter(stFileName, Encoding.UTF8);
                writer.Formatting = Formatting.Indented;
                writer.WriteStartDocument(true);
                writer.WriteStartElement("history");
                // The version written here must not be greater than file_version, or loadFromFile
                // refuses the file that was just written.
                writer.WriteAttributeString("version", currentFileVersion);
                writer.WriteAttributeString("id", this.historyId);
                writer.WriteStartElement("dalvodex");
                writer.WriteAttributeString("id", this.realiveInfo.Id);
                writer.WriteAttributeString("name", this.realiveInfo.RealiveName);
                switch (this.realiveInfo.realiveType)
                {
                    case RealiveType.normal:
                        writer.WriteAttributeString("type", "normal");
                        break;
                    case RealiveType.melnelin:
                        writer.WriteAttributeString("type", "melnelin");
                        writer.WriteAttributeString("tcnoteid", this.realiveInfo.melneLinId);
                        break;
                }
                // Only the normal and silent run modes get a runMode attribute, and the reader
                // keeps its default when the attribute is absent.
                switch (this.realiveInfo.realiveRunMode)
                {
                    case RealiveRunMode.normal:
                        writer.WriteAttributeString("runMode", "normal");
                        break;
                    case RealiveRunMode.silent:
                        writer.WriteAttributeString("runMode", "silent");
                        break;
                }
                writer.WriteStartElement("realive");
                writer.WriteAttributeString("setdate", this.realiveInfo.scheduleInfo.once.liveDateFlag.ToString());
                writer.WriteAttributeString("date", this.realiveInfo.scheduleInfo.once.liveDate.ToString("yyyy/MM/dd HH:mm:ss"));
                writer.WriteAttributeString("isEndDate", this.realiveInfo.scheduleInfo.once.isEndDate.ToString());
                if (this.realiveInfo.scheduleInfo.once.isEndDate)
                {
                    writer.WriteAttributeString("endDate", this.realiveInfo.scheduleInfo.once.endDate.ToString("yyyy/MM/dd HH:mm:ss"));
                }
                writer.WriteEndElement();
                // application and overlay, with diff inside overlay, are written as a pair, and
                // only when a program path is set. Leaving overlay open while diff is written puts
                // diff at depth 4.
                if (this.realiveInfo.appInfo.AppPath != null && this.realiveInfo.appInfo.AppPath.Length > 0)
                {
                    writer.WriteStartElement("application");
                    writer.WriteAttributeString("filename", this.realiveInfo.appInfo.AppPath);
                    writer.WriteAttributeString("args", this.realiveInfo.appInfo.Args);
                    writer.WriteEndElement();
                    writer.WriteStartElement("overlay");
                    switch (this.realiveInfo.appInfo.positionMode)
                    {
                        case PositionMode.targetLeftTopRightBottom:
                            writer.WriteAttributeString("positionmode", "each");
                            break;

                        case PositionMode.targetBothLeftTop:
                            writer.WriteAttributeString("positionmode", "bothleft");
                            break;

                        case PositionMode.targetBothRightBottom:
                            writer.WriteAttributeString("positionmode", "bothright");
                            break;

                        case PositionMode.targetTopFixed:
                            writer.WriteAttributeString("positionmode", "topfixed");
                            break;

                        case PositionMode.targetBottomFixed:
                            writer.WriteAttributeString("positionmode", "bottomfixed");
                            break;
                    }
                    writer.WriteStartElement("diff");
                    writer.WriteAttributeString("left", this.realiveInfo.appInfo.diffLeft.ToString());
                    writer.WriteAttributeString("top", this.realiveInfo.appInfo.diffTop.ToString());
                    writer.WriteAttributeString("right", this.realiveInfo.appInfo.diffRight.ToString());
                    writer.WriteAttributeString("bottom", this.realiveInfo.appInfo.diffBottom.ToString());
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                }
                // livemedia follows realive and the optional application block, all at depth 3
                // inside dalvodex. Its media child lands at depth 4.
                writer.WriteStartElement("livemedia");
                switch (this.realiveInfo.liveMedia.media)
                {
                    case LiveMediaEnum.live2ch:
                        writer.WriteAttributeString("type", "2ch");
                        switch (this.realiveInfo.liveMedia.boardType)
                        {
                            case Board2chType.net:
                                writer.WriteAttributeString("boardtype", "net");
                                break;
                            case Board2chType.open:
                                writer.WriteAttributeString("boardtype", "open");
                                break;
                            case Board2chType.sc:
                                writer.WriteAttributeString("boardtype", "sc");
                                break;
                        }
                        writer.WriteStartElement("live2ch");
                        writer.WriteAttributeString("regexp", this.realiveInfo.liveMedia.useRegExp.ToString());
                        writer.WriteAttributeString("threadname", this.realiveInfo.liveMedia.thread);
                        writer.WriteAttributeString("boardname", this.realiveInfo.liveMedia.boardInfo.boardName);
                        writer.WriteAttributeString("boardurl", this.realiveInfo.liveMedia.boardInfo.boardUrl);
                        writer.WriteEndElement();
                        break;

                    case LiveMediaEnum.twitter:
                        writer.WriteAttributeString("type", "twitter");
                        writer.WriteStartElement("twitter");
                        writer.WriteAttributeString("hash", this.realiveInfo.liveMedia.HashTag);
                        writer.WriteEndElement();
                        break;

                    case LiveMediaEnum.liveNico:
                        writer.WriteAttributeString("type", "nicojk");
                        writer.WriteStartElement("niconico");

                        // The radio case casts to NicoRadioChannelListInfo for radikoId, so a
                        // radio channel type must come with that subclass.
                        switch (this.realiveInfo.liveMedia.channelListInfo.channelType)
                        {
                            case overlay.NicoLiveAPI.NicoChannelType.tv:
                                writer.WriteAttributeString("type", "tv");
                                break;
                            case overlay.NicoLiveAPI.NicoChannelType.radio:
                                writer.WriteAttributeString("type", "radio");
                                writer.WriteAttributeString("radikoId", 
                                    ((overlay.NicoLiveAPI.NicoRadioChannelListInfo)this.realiveInfo.liveMedia.
                                            channelListInfo).radikoId);
                                break;
                            case overlay.NicoLiveAPI.NicoChannelType.bs:
                                writer.WriteAttributeString("type", "bs");
                                break;
                        }
                        writer.WriteAttributeString("id", this.realiveInfo.liveMedia.channelListInfo.channelId.ToString());
                        writer.WriteAttributeString("no", this.realiveInfo.liveMedia.channelListInfo.no.ToString());
                        writer.WriteAttributeString("name", this.realiveInfo.liveMedia.channelListInfo.channelName);
                        writer.WriteAttributeString("videoId", this.realiveInfo.liveMedia.channelListInfo.videoId);

                        writer.WriteEndElement();
                        break;
                }
                writer.WriteEndElement();
                // Closes dalvodex. optionInfo, live and filelist are then written at depth 2 as
                // siblings.
                writer.WriteEndElement();
                // optionInfo holds the session's display, media, NG and graph settings.
                // loadFromFile starts this part from a copy of the list's options and overwrites
                // it with what is written here.
                writer.WriteStartElement("optionInfo");

                // Every view setting is written each time, so reloading replaces the list defaults
                // for fonts, color, shadow, speed and timing. Decimal values use ToString in the
                // current culture, which the reader parses the same way.
                writer.WriteStartElement("viewOption");
                writer.WriteStartElement("font");
                writer.WriteAttributeString("type", "small");
                writer.WriteAttributeString("name", this.optionInfo.smallFont);
                writer.WriteAttributeString("size", this.optionInfo.smallSize.ToString());
                writer.WriteEndElement();
                writer.WriteStartElement("font");
                writer.WriteAttributeString("type", "normal");
                writer.WriteAttributeString("name", this.optionInfo.normalFont);
                writer.WriteAttributeString("size", this.optionInfo.normalSize.ToString());
                writer.WriteEndElement();
                writer.WriteStartElement("font");
                writer.WriteAttributeString("type", "large");
                writer.WriteAttributeString("name", this.optionInfo.largeFont);
                writer.WriteAttributeString("size", this.optionInfo.largeSize.ToString());
                writer.WriteEndElement();
                writer.WriteStartElement("commentColor");
                writer.WriteAttributeString("value", this.optionInfo.commentColor);
                writer.WriteEndElement();
                writer.WriteStartElement("commentShadow");
                writer.WriteAttributeString("value", this.optionInfo.commentShadow.ToString());
                writer.WriteEndElement();
                writer.WriteStartElement("commentSpeed");
                writer.WriteAttributeString("rate", this.optionInfo.commentSpeed.ToString());
                writer.WriteEndElement();
                writer.WriteStartElement("upDownViewTime");
                writer.WriteAttributeString("time", this.optionInfo.upDownViewTime.ToString());
                writer.WriteEndElement();
                writer.WriteEndElement();

                writer.WriteStartElement("liveMediaOption");
                // Media options depend on the media: 2ch writes the block for the current board,
                // Twitter writes its interval and range, and niconico writes none. asciiArtView is
                // written for every media.
                if (this.realiveInfo.liveMedia.media == LiveMediaEnum.live2ch)
                {
                    writer.WriteStartElement("media2ch");
                    Option2ch option2ch = null;
                    // The board type selects which of the three 2ch option sets is saved. On
                    // reload, media2ch puts it back into the same slot through the board type read
                    // from livemedia.
                    switch (this.realiveInfo.liveMedia.boardType)
                    {
                        case Board2chType.net:
                            option2ch = this.optionInfo.option2chnet;
                            break;
                        case Board2chType.open:
                            option2ch = this.optionInfo.optionOpen2ch;
                            break;
                        case Board2chType.sc:
                            option2ch = this.optionInfo.option2chsc;
                            break;
                    }
                    writer.WriteAttributeString("nextRes", option2ch.nextListViewPos.ToString());
                    writer.WriteAttributeString("interval", option2ch.TimeLineInterval.ToString());
                    writer.WriteAttributeString("range", option2ch.TimeLineRange.ToString());
                    switch (option2ch.autoThreadSelectMode)
                    {
                        case AutoThreadSelectMode.newest:
                            writer.WriteAttributeString("autoSelectMode", "newest");
                            break;
                        case AutoThreadSelectMode.oldest:
                            writer.WriteAttributeString("autoSelectMode", "oldest");
                            break;
                        case AutoThreadSelectMode.most:
                            writer.WriteAttributeString("autoSelectMode", "most");
                            break;
                        case AutoThreadSelectMode.fewest:
                            writer.WriteAttributeString("autoSelectMode", "fewest");
                            break;
                    }
                    writer.WriteEndElement();
                }
                else if (this.realiveInfo.liveMedia.media == LiveMediaEnum.twitter)
                {
                    writer.WriteStartElement("twitterOption");
                    writer.WriteAttributeString("interval", this.optionInfo.twitter.TimeLineInterval.ToString());
                    writer.WriteAttributeString("range", this.optionInfo.twitter.TimeLineRange.ToString());
                    writer.WriteEndElement();
                }
                else if (this.realiveInfo.liveMedia.media == LiveMediaEnum.liveNico)
                {
                }
                writer.WriteStartElement("asciiArtView");
                writer.WriteAttributeString("sethidden", this.optionInfo.realive.NotVisibleAAFlag.ToString());
                writer.WriteAttributeString("AAChar", this.optionInfo.realive.AAChars);
                writer.WriteAttributeString("AACount", this.optionInfo.realive.LeastAACharCount.ToString());
                writer.WriteEndElement();
                writer.WriteEndElement();
                // NG entries are written inside optionInfo. Nothing is written for an empty list,
                // and the reader then keeps the empty list that its constructor made.
                if (this.ngList.Count > 0)
                {
                    writer.WriteStartElement("NGList");
                    foreach (NGInfo ng in this.ngList)
                    {
                        writer.WriteStartElement("NGInfo");
                        switch (ng.ngType)
                        {
                            case NGInfoType.id:
                                writer.WriteAttributeString("type", "id");
                                break;

                            case NGInfoType.comment:
                                writer.WriteAttributeString("type", "comment");
                                break;
                        }
                        writer.WriteAttributeString("text", ng.text);
                        writer.WriteAttributeString("regexp", ng.isRegExp.ToString());
                        writer.WriteEndElement();
                    }
                    writer.WriteEndElement();
                }
                // The graph block is written only for entries whose isGraphOption is set, which
                // loadFromFile does when it finds a graphViewOption block.
                if (this.isGraphOption)
                {
                    writer.WriteStartElement("graphViewOption");
                    // Position and size are written only when width and height are both positive,
                    // and the reader treats each of these attributes as optional.
                    if (this.optionInfo.graphViewOption.width > 0
                        && this.optionInfo.graphViewOption.height > 0)
                    {
                        writer.WriteAttributeString("left", this.optionInfo.graphViewOption.left.ToString());
                        writer.WriteAttributeString("top", this.optionInfo.graphViewOption.top.ToString());
                        writer.WriteAttributeString("width", this.optionInfo.graphViewOption.width.ToString());
                        writer.WriteAttributeString("height", this.optionInfo.graphViewOption.height.ToString());
                    }
                    writer.WriteStartElement("commentGraph");
                    writer.WriteAttributeString("color", this.optionInfo.graphViewOption.commentGraphColor);
                    writer.WriteEndElement();
                    writer.WriteStartElement("timeLineGraph");
                    writer.WriteAttributeString("view", this.optionInfo.graphViewOption.isTimeLine.ToString());
                    writer.WriteAttributeString("color", this.optionInfo.graphViewOption.timeLineColor);
                    writer.WriteEndElement();
                    writer.WriteStartElement("sumGraph");
                    writer.WriteAttributeString("view", this.optionInfo.graphViewOption.isSumGraph.ToString());
                    writer.WriteAttributeString("color", this.optionInfo.graphViewOption.sumGraphColor);
                    writer.WriteEndElement();
                    writer.WriteStartElement("liveGraphOption");
                    switch (this.optionInfo.graphViewOption.chartViewMode)
                    {
                        case LiveChartViewEnum.realtime:
                            writer.WriteAttributeString("mode", "realtime");
                            break;
                        case LiveChartViewEnum.allview:
                            writer.WriteAttributeString("mode", "all");
                            break;
                    }
                    // Both values must lie between 1 and 60 when they are read back: range as an
                    // integer and interval as a decimal.
                    writer.WriteAttributeString("range", this.optionInfo.graphViewOption.liveGraphViewRange.ToString());
                    writer.WriteAttributeString("interval", this.optionInfo.graphViewOption.graphViewInterval.ToString());
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                }
                // Closes optionInfo; live and filelist follow as siblings at depth 2.
                writer.WriteEndElement();

                // 実況
                writer.WriteStartElement("live");
                writer.WriteAttributeString("start", this.startDate.ToString("yyyy/MM/dd HH:mm:ss"));
                writer.WriteAttributeString("end", this.endDate.ToString("yyyy/MM/dd HH:mm:ss"));
                writer.WriteEndElement();

                // 実況ファイルリスト
                writer.WriteStartElement("filelist");
                writer.WriteAttributeString("count", this.fileList.Count.ToString());
                // The same filetype defaults as in packages are applied and stored on the entry:
                // dat for 2ch, and xml for Twitter and niconico.
                if (this.realiveInfo.liveMedia.media == LiveMediaEnum.live2ch)
                {
                    if(this.fileType == null)
                    {
                        this.fileType = FILE_TYPE_DAT;
                    }
                    writer.WriteAttributeString("filetype", this.fileType);
                }
                else if (this.realiveInfo.liveMedia.media == LiveMediaEnum.twitter)
                {
                    if (this.fileType == null)
                    {
                        this.fileType = FILE_TYPE_XML;
                    }
                    writer.WriteAttributeString("filetype", this.fileType);
                }
                else if (this.realiveInfo.liveMedia.media == LiveMediaEnum.liveNico)
                {
                    if (this.fileType == null)
                    {
                        this.fileType = FILE_TYPE_XML;
                    }
                    writer.WriteAttributeString("filetype", this.fileType);
                }

                int i = 1;
                // Full recording paths are written in list order with indexes starting at 1. When
                // the file is read back, loadFromFile drops any path whose file no longer exists.
                foreach (string fileName in this.fileList)
                {
                    writer.WriteStartElement("file");
                    writer.WriteAttributeString("index", i.ToString());
                    writer.WriteAttributeString("name", fileName);
                    writer.WriteEndElement();
                    i++;
                }
                writer.WriteEndElement();
                writer.WriteEndElement(); // history
            }
            finally
            {
                if (writer != null)
                {
                    writer.Flush();
                    writer.Close();
                }
            }
        }

        /// <summary>
        /// ファイルからロードできてないカテゴリを読み込む
        /// </summary>
        public void loadCategory()
        {
            // Walks the tree below this category and reads every session that is not yet loaded
            // from its history file. An exception from loadFromFile leaves this method and stops
            // the walk, so later sessions stay unloaded until the next call. The method must be
            // called on a category, because childs is null on sessions.
            foreach(RealiveHistory child in this.childs)
            {
                switch (child.dataType)
                {
                    case RealiveDataType.category:
                        child.loadCategory();
                        break;

                    case RealiveDataType.realive:
                        if (!child.isLoad)
                        {
                            child.loadFromFile();
                        }
                        break;
                }
            }
        }
    }
}
