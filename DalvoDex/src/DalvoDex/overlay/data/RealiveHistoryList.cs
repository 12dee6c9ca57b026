/*
 * Keeps a tree of live-commentary histories and categories and moves it to and from an XML file in
 * the startup folder. loadFromFile reads the file node by node, tracking element depth and a stack
 * of open categories. It fills one history, its RealiveInfo and its option clone as child elements
 * arrive, and attaches each history or category when its end tag is read. saveToFile hands
 * FileSave to FileUtils, and FileSave writes the same tree through saveCategory and saveHistory
 * under the current version. The other methods look up entries, assign unique history ids, reorder
 * root entries together with their menu items, rebuild file copies and resolve category chains.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using Quarivex.lib.lib2ch;
using DalvoDex.overlay.exception;
using DalvoDex.overlay.NicoLiveAPI;
using DalvoDex.overlay.utils;
using System.IO;
using System.Windows.Forms;

namespace DalvoDex.overlay.data
{
    /// <summary>
    /// 実況履歴一覧管理クラス
    /// </summary>
    public class RealiveHistoryList
    {
        /// <summary>履歴情報ファイル</summary>
        public const String history_file = "dalvodex_history.xml";

        /// <summary>ファイルバージョン</summary>
        public const String file_version_str = "4.0";

        #region バージョン
        /// <summary>バージョン1</summary>
        public decimal file_version_1 = 1.0m;
        /// <summary>バージョン2</summary>
        public decimal file_version_2 = 2.0m;
        /// <summary>バージョン3</summary>
        public decimal file_version_3 = 3.0m;
        /// <summary>バージョン3.5</summary>
        public decimal file_version_3_5 = 3.5m;
        /// <summary>バージョン4</summary>
        public decimal file_version_4 = 4.0m;
        /// <summary>現行バージョン</summary>
        public decimal file_version = 4.0m;
        #endregion

        /// <summary>
        /// indexer
        /// </summary>
        public RealiveHistory this[string historyId]
        {
            // Returns the first root entry, in list order, whose historyId equals the key, or null
            // when none does. string.Equals is ordinal and case-sensitive, so ids that differ only
            // in letter case do not match each other.
            get
            {
                // Only root-level entries are searched here. Histories inside categories are found
                // only through getHistory.
                foreach (RealiveHistory rh in this.historyList)
                {
                    if (rh.historyId.Equals(historyId))
                    {
                        return rh;
                    }
                }
                // A missing id gives null rather than an exception, so callers have to test the
                // result before they use it.
                return null;
            }
        }

        /// <summary>
        /// 実況情報
        /// </summary>
        public RealiveList realiveList { get; set; }

        /// <summary>
        /// 履歴情報リスト
        /// </summary>
        public List<RealiveHistory> historyList { get; private set; }

        /// <summary>
        /// ファイルバージョン
        /// </summary>
        public decimal FileVersion { get; set; }

        /// <summary>
        /// 履歴オプション情報
        /// </summary>
        public OptionInfo optionInfo {get; private set;}

        /// <summary>
        /// 履歴のトップメニュー
        /// </summary>
        public ToolStripMenuItem topMenuItem { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public RealiveHistoryList(OptionInfo optionInfo)
        {
            // The root list starts empty. loadFromFile, Add and addCategory append to it, and each
            // category entry keeps its own childs list for the entries nested under it.
            this.historyList = new List<RealiveHistory>();
            // Until a file is loaded, FileVersion reports the current version 4.0. loadFromFile
            // overwrites it from the file's version attribute, or with 1.0 when that attribute is
            // absent, and the later parsing rules for dalvodex ids and board types read this
            // value.
            this.FileVersion = this.file_version;
            // This shared OptionInfo is the source of every per-history option set. loadFromFile
            // clones it for each optionInfo element and for each history that ends without one,
            // and recreate reads the comment folder path from it.
            this.optionInfo = optionInfo;
        }

        /// <summary>
        /// 追加
        /// </summary>
        /// <param name="realiveHistory">追加する実況履歴情報</param>
        public void Add(RealiveHistory realiveHistory)
        {
            // The entry is appended at the root as given. No id is generated or checked here;
            // createRealiveId is the method that gives a history an id that is unique across the
            // whole tree.
            this.historyList.Add(realiveHistory);
        }

        /// <summary>
        /// 実況情報の「実況ID」を生成する
        /// </summary>
        /// <param name="realiveHistory">実況情報</param>
        internal void createRealiveId(RealiveHistory realiveHistory)
        {
            // この実況情報からユニークなIDを作成する
            //  仮に作った実況IDと、現在リスト内にあるIDを比較し、
            //  同じものがあれば、もう一度作り直す。

            bool createFlag = false;
            // The empty start value is never kept. The loop body runs at least once because
            // createFlag starts false, and the last candidate built is the one that gets stored.
            String realiveId = "";
            // A candidate id is built again until it matches no realive history id anywhere in the
            // tree, including inside nested categories. A name that always gives the same id would
            // never end this loop.
            while (!createFlag)
            {
                // Each pass asks RealiveUtils.createHistoryId for a fresh candidate from the
                // realive name, and only a candidate that differs from every realive id in the
                // tree leaves the loop. When the history passed in is already in the tree, its own
                // current id also counts as taken, so the id it ends with differs from its old
                // one.
                realiveId = RealiveUtils.createHistoryId(realiveHistory.realiveInfo.RealiveName);
                // The candidate is assumed free and the flag is cleared by the first clash found
                // in the scan below.
                createFlag = true;
                // すでに登録してあるIDとダブっていないかチェック

                foreach (RealiveHistory bInfo in this.historyList)
                {
                    // A category is searched through its children by isRealiveIdCheck, while a
                    // realive entry is compared directly. Any other data type is passed over and
                    // leaves the flag as it was.
                    switch (bInfo.dataType)
                    {
                        case RealiveDataType.category:
                            // Assigning the recursive result directly is enough, because the loop
                            // breaks as soon as the flag turns false, so a clash already found is
                            // never overwritten by a later true.
                            createFlag = this.isRealiveIdCheck(bInfo, realiveId);
                            break;
                        case RealiveDataType.realive:
                            // Example: with root entries [realive a1, category holding b7], the
                            // candidate b7 passes a1, then the category check returns false, the
                            // foreach breaks and the while loop builds a new candidate.
                            if (realiveId.Equals(bInfo.historyId))
                            {
                                createFlag = false;
                            }
                            break;
                    }
                    // The foreach stops at the first clash, so createFlag is false only when a
                    // duplicate was found.
                    if (!createFlag)
                    {
                        break;
                    }
                }
            }
            // The id is written only after a free candidate is found, so during the search the
            // history keeps whatever id it had and takes part in the checks with it.
            realiveHistory.historyId = realiveId;
        }

        /// <summary>
        /// 指定位置から、実況IDの整合性チェック（再帰処理）
        /// </summary>
        /// <param name="category">子が対象のカテゴリ</param>
        /// <param name="realiveId">対象の実況ID</param>
        /// <returns>処理対象のID結果</returns>
        private bool isRealiveIdCheck(RealiveHistory category, string realiveId)
        {
            // Starts as no clash, so a category with no children accepts any id and returns true
            // at once.
            bool isOk = true;
            // Walks only this category's direct children; deeper categories are searched by
            // recursion, so the call depth follows the nesting depth of the tree.
            foreach(RealiveHistory childInfo in category.childs)
            {
                switch (childInfo.dataType)
                {
                    case RealiveDataType.category:
                        isOk = isRealiveIdCheck(childInfo, realiveId);
                        break;
                    case RealiveDataType.realive:
                        // Ordinal, case-sensitive comparison, the same as the root-level
                        // comparison in createRealiveId.
                        if (realiveId.Equals(childInfo.historyId))
                        {
                            isOk = false;
                        }
                        break;
                }
                // A duplicate found in a nested category stops this scan, and false is passed up
                // through every level of recursion.
                if (!isOk) break;
            }
            return isOk;
        }

        /// <summary>
        /// カテゴリーチェック
        /// </summary>
        /// <param name="categoryName">カテゴリー名</param>
        /// <returns>処理結果</returns>
        public bool isCategoryNameCheck(String categoryName)
        {
            // Reports false when no root-level category has this name. Only root-level categories
            // are searched.
            if (this.historyList == null) return false;

            foreach (RealiveHistory historyInfo in this.historyList)
            {
                if (historyInfo.dataType == RealiveDataType.category)
                {
                    // The name comparison is ordinal and case-sensitive, so two names differing
                    // only in letter case count as different categories here.
                    if (historyInfo.categoryName.Equals(categoryName))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// カテゴリーチェック
        /// </summary>
        /// <param name="categoryName">カテゴリー名</param>
        /// <returns>処理結果</returns>
        public bool isCategoryNameCheck(String categoryName, RealiveHistory nonTargetInfo)
        {
            // Same root-level, ordinal search as the one-argument overload, with one entry left
            // out of the comparison.
            if (this.historyList == null) return false;

            foreach (RealiveHistory historyInfo in this.historyList)
            {
                if (historyInfo.dataType == RealiveDataType.category)
                {
                    // The given entry is left out by reference, so renaming a category to its own
                    // current name is not reported as a clash.
                    if (historyInfo != nonTargetInfo)
                    {
                        if (historyInfo.categoryName.Equals(categoryName))
                        {
                            return true;
                        }
                    }
                }
            }
            // Passing null as nonTargetInfo excludes nothing, because every listed entry differs
            // from null by reference, so the result matches the one-argument overload.
            return false;
        }

        /// <summary>
        /// 実況情報に該当するカテゴリ履歴を設定する
        /// </summary>
        /// <param name="categoryName">追加するカテゴリ名</param>
        /// <returns>追加した履歴情報</returns>
        public RealiveHistory addCategory(String categoryName)
        {
            // The name-taking constructor is the same one loadFromFile uses for category elements,
            // and it links the new entry to this list.
            RealiveHistory newRealiveHistory = new RealiveHistory(categoryName, this);
            // A category made here is always placed at the root, and the caller adds it to
            // historyList.
            newRealiveHistory.category = null; // ルートフォルダに置く

            // No check for an existing root category of the same name is made here.
            // isCategoryNameCheck tests for one, and convertCategory searches the root list before
            // it calls this method.
            historyList.Add(newRealiveHistory);

            // Returning the new entry lets the caller set further fields on it, as convertCategory
            // does with menuItem.
            return newRealiveHistory;
        }

        /// <summary>
        /// 設定ファイルから内容を読み込む
        /// </summary>
        public void loadFromFile()
        {
            // Holds each attribute value just read. Every branch reads and uses the value before
            // the next GetAttribute call overwrites it.
            string attribute;

            /// 処理中フラグ
            bool isLiveMedia = false;
            // Each section flag is set when its opening element is read and cleared by its end
            // tag, and child elements throw when their section flag is not set. This is how the
            // loader requires, for example, that diff appears inside overlay.
            bool isOverlay = false;
            bool isFileList = false;
            bool isViewOption = false;
            bool isLiveMediaOption = false;
            bool isNGList = false;
            // isGraph is set by graphViewOption and guards commentGraph, timeLineGraph, sumGraph
            // and liveGraphOption.
            bool isGraph = false;

            /// ファイルバージョン情報
            string strVersion;

            /// 読み飛ばしたファイル数
            int nTemplateCount = 0;

            /// 各オプション内容
            RealiveInfo item = null;
            // realiveHistoryItem is the history being filled between its history tags, item is the
            // RealiveInfo between dalvodex tags, and curOption is the option clone between
            // optionInfo tags. Each end tag sets its variable back to null, which the null checks
            // below rely on to refuse elements outside their parent.
            RealiveHistory realiveHistoryItem = null;
            // Holds only the category most recently opened or closed. The historyTree stack, not
            // this variable, decides where new entries are attached.
            RealiveHistory realiveCategoryItem = null;
            OptionInfo curOption = null;
            // Initial board type, used by media2ch when no 2ch livemedia element has been read yet
            // in this file.
            Board2chType boardType = Board2chType.net;

            // Errors held by the ErrorInfo singleton are cleared before this load starts.
            ErrorInfo.Instance.ClearError();

            // XmlReaderの引数で解析するXMLを指定する
            XmlTextReader reader = null;

            /// 再帰レベル処理用
            int nCountStep = 0;

            // カテゴリ再帰用リスト
            List<RealiveHistory> historyTree = new List<RealiveHistory>();

            // 実況IDを作成する実況情報リスト
            List<RealiveInfo> CreateIdRealiveList = new List<RealiveInfo>();
            // Only a finally follows this try, so every TCException or parse error leaves
            // loadFromFile after the reader is closed, and the id generation after the loop is
            // then not reached.
            try
            {

                // 実行ファイルのパスを取得する
                String startPath = TenUtils.getStartupPath();

                // The history file is always read from and written to the startup folder. If the
                // file is missing, the list stays empty and this returns without an error.
                String fileName = startPath + @"\" + RealiveHistoryList.history_file;

                if (!File.Exists(fileName))
                {
                    return;
                }

                // XmlTextReader reports every node, including the whitespace between the indented
                // elements FileSave writes. The loop acts only on Element and EndElement nodes, so
                // all other node types pass through without effect.
                reader =
                    new XmlTextReader(fileName);

                // Read()メソッドでノードを順に読み込んでいき、読み込みが終わったら
                // Read()メソッドがfalseを返し、ループが終了する
                reader.Read();   // 最初の節点へ移動
                // The first Read steps onto the first node, which in a file written by FileSave is
                // the XML declaration, so the loop meets historylist as its first element.
                while (reader.Read())
                {
                    // 節点のタイプに応じた処理を行う。
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        // nCountStep is the element depth with historylist as 1. It is raised for
                        // every start tag here and lowered for every end tag and every empty
                        // element. Example: diff inside history, dalvodex and overlay sits at
                        // depth 5.
                        nCountStep++;

                        // The depth check runs before the element is interpreted, so a known
                        // element at the wrong depth stops loading with Code001.
                        if (!this.checkElement(reader, nCountStep, historyTree.Count))
                        {
                            // Code001 covers any element whose name is not listed for its depth,
                            // including names this loop has no branch for, since checkElement
                            // accepts only listed names.
                            throw new TCException("実況履歴ファイル不正(Code001)");
                        }

                        // Element names are matched with ordinal, case-sensitive Equals, here and
                        // in checkElement, so a name in a different letter case is refused.
                        if (reader.LocalName.Equals("historylist"))
                        {
                            // 履歴ファイル情報
                            strVersion = reader.GetAttribute("version");
                            if (strVersion != null && strVersion.Length > 0)
                            {
                                // The version is parsed with the invariant culture, so 3.5 reads
                                // the same on any system. A value that is not a number makes
                                // decimal.Parse throw, and that exception leaves loadFromFile
                                // unchanged.
                                FileVersion = decimal.Parse(strVersion, System.Globalization.CultureInfo.InvariantCulture);
                                // A file written by a newer format version is rejected rather than
                                // read in part.
                                if (FileVersion > file_version)
                                {
                                    // Example: 4.0 from FileSave equals file_version and is
                                    // accepted, while 4.5 is greater and the whole load stops
                                    // here.
                                    throw new TCException("未サポート実況履歴ファイル");
                                }
                            }
                            else
                            {
                                // A historylist with no version attribute is treated as version
                                // 1.0. This allows dalvodex elements without an id, which get one
                                // after loading.
                                FileVersion = file_version_1;
                            }
                        }
                        else if (reader.LocalName.Equals("category"))
                        {
                            // カテゴリ解析開始
                            attribute = reader.GetAttribute("name");
                            // A category name must contain a non-space character. The raw,
                            // untrimmed attribute becomes the name.
                            if (attribute == null || attribute.Trim().Length == 0)
                            {
                                throw new TCException("name不正");
                            }
                            // The new category has no children yet. Histories and subcategories
                            // read before its end tag are attached to it when each of them closes.
                            realiveCategoryItem = new RealiveHistory(attribute, this);
                            // A category records its parent when it opens, but it is added to the
                            // parent's child list only when it closes, so the tree is built
                            // bottom-up.
                            if (historyTree.Count > 0)
                                realiveCategoryItem.category = historyTree[historyTree.Count - 1];
                            // historyTree works as a stack of open categories. The last entry is
                            // always the innermost one.
                            historyTree.Add(realiveCategoryItem);

                        }
                        else if (reader.LocalName.Equals("history"))
                        {
                            // 実況履歴情報
                            realiveHistoryItem = new RealiveHistory(this);

                            // isLoad marks entries that came from the file. recreate sets the same
                            // flag after it has rebuilt a history.
                            realiveHistoryItem.isLoad = true;
                            attribute = reader.GetAttribute("id");
                            if (attribute == null || attribute.Trim().Length == 0)
                            {
                                // The history id must be non-blank. It is taken as stored, without
                                // the uniqueness search that createRealiveId makes.
                                throw new TCException("id不正");
                            }
                            realiveHistoryItem.historyId = attribute;

                            attribute = reader.GetAttribute("name");
                            // A history inside categories records the innermost open one as its
                            // category. At the root the category stays as the constructor left it.
                            if (historyTree.Count > 0)
                                realiveHistoryItem.category = historyTree[historyTree.Count - 1];
                        }
                        else if (reader.LocalName.Equals("live"))
                        {
                            if (realiveHistoryItem == null)
                            {
                                throw new TCException("実況履歴ファイル不正(Code011)");
                            }

                            // 配信情報
                            attribute = reader.GetAttribute("start");
                            try
                            {
                                // DateTime.Parse uses the current culture. A missing attribute
                                // makes Parse throw, and the catch turns that into the value error
                                // for start or end.
                                realiveHistoryItem.startDate = DateTime.Parse(attribute);
                            }
                            catch (Exception)
                            {
                                throw new TCException("live:startの値不正");
                            }
                            attribute = reader.GetAttribute("end");
                            try
                            {
                                realiveHistoryItem.endDate = DateTime.Parse(attribute);
                            }
                            catch (Exception)
                            {
                                throw new TCException("live:endの値不正");
                            }
                        }
                        else if (reader.LocalName.Equals("filelist"))
                        {
                            // ファイルリスト開始
                            if (realiveHistoryItem == null)
                            {
                                throw new TCException("実況履歴ファイル不正(Code021)");
                            }

                            // isFileList lets file elements through only while this filelist is
                            // open. Its end tag, or the empty-element handling below, clears it
                            // again.
                            isFileList = true;
                            // The skip counter restarts for each filelist, because index values
                            // are only compared within one history.
                            nTemplateCount = 0;

                            attribute = reader.GetAttribute("filetype");
                            // The filetype check depends on the media type read earlier, so
                            // livemedia must come before filelist in the file. saveHistory writes
                            // dalvodex before filelist, which keeps that order. If realiveInfo
                            // was never replaced, its default media type decides the check.
                            if (realiveHistoryItem.realiveInfo.liveMedia.media == LiveMediaEnum.live2ch)
                            {
                                // A blank filetype takes the media's default, and only listed
                                // values are allowed: dat for 2ch, xml or json for twitter, xml
                                // for niconico. Any other media type leaves fileType as the
                                // history already had it.
                                if (attribute == null || attribute.Trim().Length == 0)
                                {
                                    attribute = "dat";
                                }
                                else if (!attribute.Equals("dat"))
                                {
                                    throw new TCException("実況履歴ファイル不正(Code022)");
                                }
                                realiveHistoryItem.fileType = attribute;
                            }
                            else if (realiveHistoryItem.realiveInfo.liveMedia.media == LiveMediaEnum.twitter)
                            {
                                if (attribute == null || attribute.Trim().Length == 0)
                                {
                                    attribute = "xml";
                                }
                                else if (!attribute.Equals("xml") && !attribute.Equals("json"))
                                {
                                    throw new TCException("実況履歴ファイル不正(Code031)");
                                }
                                realiveHistoryItem.fileType = attribute;
                            }
                            else if (realiveHistoryItem.realiveInfo.liveMedia.media == LiveMediaEnum.liveNico)
                            {
                                if (attribute == null || attribute.Trim().Length == 0)
                                {
                                    attribute = "xml";
                                }
                                else if (!attribute.Equals("xml"))
                                {
                                    throw new TCException("実況履歴ファイル不正(Code041)");
                                }
                                realiveHistoryItem.fileType = attribute;
                            }
                        }
                        else if (reader.LocalName.Equals("file"))
                        {
                            // ファイル情報
                            if (realiveHistoryItem == null)
                            {
                                throw new TCException("実況履歴ファイル不正(Code051)");
                            }
                            if (!isFileList)
                            {
                                throw new TCException("実況履歴ファイル不正(Code052)");
                            }

                            // Both index and name are required, and a blank value in either one
                            // stops loading.
                            attribute = reader.GetAttribute("index");
                            if (attribute == null || attribute.Trim().Length == 0)
                            {
                                throw new TCException("file:index不正");
                            }

                            string filePath = reader.GetAttribute("name");
                            if (filePath == null || filePath.Trim().Length == 0)
                            {
                                throw new TCException("file:name不正");
                            }

                            try
                            {
                                // A non-numeric index and any exception from the list handling
                                // below are reported by the catch as the index error.
                                int nIndex = int.Parse(attribute);

                                // すでにリストに登録してあったら飛ばす
                                if (realiveHistoryItem.fileList.Contains(filePath))
                                {
                                    // A duplicate path is counted as skipped, the same as a
                                    // missing file, so later indexes are measured against fewer
                                    // stored entries.
                                    nTemplateCount++;
                                }
                                else
                                {
                                    // Existence is tested on the path as stored, so a relative
                                    // path is resolved against the process's current directory.
                                    if (File.Exists(filePath))
                                    {
                                        // The count of live entries is fileList.Count minus the
                                        // entries skipped so far. The new path is inserted at
                                        // nIndex only while that position exists, otherwise it is
                                        // appended. For example, with 3 entries and 1 skipped,
                                        // index 1 is inserted and index 2 is appended.
                                        if (realiveHistoryItem.fileList.Count - nTemplateCount > nIndex)
                                        {
                                            // Because the live count is greater than nIndex,
                                            // nIndex is below fileList.Count and a non-negative
                                            // index is a valid Insert position. A negative index
                                            // that passes the test makes Insert throw, which the
                                            // catch reports as the index error.
                                            realiveHistoryItem.fileList.Insert(nIndex, filePath);
                                        }
                                        else
                                        {
                                            // saveHistory numbers files from 1 in list order, so
                                            // each one arrives with an index at least as large as
                                            // the live count and is appended. Example: the third
                                            // file has index 3 while at most two entries are
                                            // stored, so the saved order is kept.
                                            realiveHistoryItem.fileList.Add(filePath);
                                        }
                                        // This adjusted index is never read again, because nIndex
                                        // is local to this element.
                                        nIndex = nIndex - nTemplateCount;
                                    }
                                    else
                                    {
                                        // A file that no longer exists on disk is dropped from the
                                        // history without an error.
                                        nTemplateCount++;
                                    }
                                }
                            }
                            catch (Exception)
                            {
                                throw new TCException("file:index不正");
                            }
                        }
                        else if (reader.LocalName.Equals("dalvodex"))
                        {
                            // 実況情報取得
                            if (realiveHistoryItem == null)
                            {
                                throw new TCException("実況履歴ファイル不正(Code061)");
                            }

                            // A fresh RealiveInfo collects this element and its realive,
                            // application, overlay and livemedia children. The history's own
                            // realiveInfo is left untouched until the dalvodex end tag.
                            item = new RealiveInfo();

                            attribute = reader.GetAttribute("id");
                            if (attribute == null || attribute.Trim().Length == 0)
                            {
                                // From file version 2 onward, a dalvodex id is required. Older
                                // files instead queue the item so an id can be built from its name
                                // after the whole file is read.
                                if (FileVersion >= file_version_2)
                                {
                                    // Example: a file with version 2.0 or later and a dalvodex
                                    // without an id fails with Code062, while a file with no
                                    // version attribute, read as 1.0, queues the item instead.
                                    throw new TCException("実況履歴ファイル不正(Code062)");
                                }
                                else
                                {
                                    // 作成リストに登録し、読み込み後に実況IDを作成する
                                    CreateIdRealiveList.Add(item);
                                }
                            }
                            // This can store null or blank for old files. The id is replaced after
                            // loading by the loop that follows the parse.
                            item.Id = attribute;
                            attribute = reader.GetAttribute("name");
                            // The name is taken as is and may be null. For queued items,
                            // createRealiveId later builds the id from this value.
                            item.RealiveName = attribute;

                            attribute = reader.GetAttribute("type");
                            // A missing type attribute is read as normal. melnelin also needs a
                            // tcnoteid, and any other value stops loading.
                            if (attribute != null)
                            {
                                if ("normal".Equals(attribute))
                                {
                                    item.realiveType = RealiveType.normal;
                                }
                                else if ("melnelin".Equals(attribute))
                                {
                                    item.realiveType = RealiveType.melnelin;
                                }
                                else
                                {
                                    throw new Exception("実況履歴ファイル不正(Code063)");
                                }
                            }
                            else
                            {
                                item.realiveType = RealiveType.normal;
                            }

                            // TCNote用関連指定
                            if (item.realiveType == RealiveType.melnelin)
                            {
                                // Only a missing tcnoteid is refused; an empty value is accepted
                                // and stored.
                                attribute = reader.GetAttribute("tcnoteid");
                                if (attribute == null)
                                {
                                    throw new Exception("実況履歴ファイル不正(Code064)");
                                }
                                item.melneLinId = attribute;
                            }
                        }
                        else if (reader.LocalName.Equals("realive"))
                        {
                            // 実況情報取得
                            if (item == null)
                            {
                                // A realive element is accepted only while a dalvodex is open,
                                // because item is null outside one.
                                throw new TCException("実況履歴ファイル不正(Code071)");
                            }
                            // Only the one-time schedule mode is ever read from the file. The
                            // switch that follows has no effect for any mode.
                            item.scheduleInfo.scheduleMode = RealiveScheduleMode.once;
                            switch (item.scheduleInfo.scheduleMode)
                            {
                                case RealiveScheduleMode.once:
                                    break;
                                case RealiveScheduleMode.daily:
                                    break;
                                case RealiveScheduleMode.weekly:
                                    break;
                            }

                            // A new OnceScheduleInfo replaces the previous one, so schedule fields
                            // not read below keep that class's defaults, not values from before.
                            item.scheduleInfo.once = new OnceScheduleInfo();

                            attribute = reader.GetAttribute("setdate");
                            // setdate is optional. When it is absent, liveDateFlag keeps the
                            // OnceScheduleInfo default; when present, Boolean.Parse accepts True
                            // or False in any letter case.
                            if (attribute != null)
                            {
                                try
                                {
                                    item.scheduleInfo.once.liveDateFlag = Boolean.Parse(attribute);
                                }
                                catch (Exception)
                                {
                                    throw new TCException("実況履歴ファイル不正(Code072)");
                                }
                            }

                            attribute = reader.GetAttribute("date");
                            try
                            {
                                // A missing date attribute makes DateTime.Parse throw, which is
                                // reported as Code073, so date is required even when setdate is
                                // absent.
                                item.scheduleInfo.once.liveDate = DateTime.Parse(attribute);
                            }
                            catch (Exception)
                            {
                                throw new TCException("実況履歴ファイル不正(Code073)");
                            }

                            attribute = reader.GetAttribute("isEndDate");
                            if (attribute != null)
                            {
                                try
                                {
                                    item.scheduleInfo.once.isEndDate = Boolean.Parse(attribute);
                                }
                                catch (Exception)
                                {
                                    throw new Exception("実況履歴ファイル不正(Code074)");
                                }
                            }
                            else
                            {
                                // A missing isEndDate means there is no end date, and endDate is
                                // then not read.
                                item.scheduleInfo.once.isEndDate = false;
                            }
                            // The endDate attribute is read only when isEndDate is true. Otherwise
                            // the default endDate of the schedule is kept.
                            if (item.scheduleInfo.once.isEndDate)
                            {
                                attribute = reader.GetAttribute("endDate");
                                try
                                {
                                    item.scheduleInfo.once.endDate = DateTime.Parse(attribute);
                                }
                                catch (Exception)
                                {
                                    throw new Exception("実況履歴ファイル不正(Code075)");
                                }
                            }
                        }
                        else if (reader.LocalName.Equals("application"))
                        {
                            // 実況情報取得
                            if (item == null)
                            {
                                throw new TCException("実況履歴ファイル不正(Code081)");
                            }

                            // filename and args are stored even when missing, as null, without a
                            // check.
                            attribute = reader.GetAttribute("filename");
                            item.appInfo.AppPath = attribute;
                            attribute = reader.GetAttribute("args");
                            item.appInfo.Args = attribute;
                        }
                        else if (reader.LocalName.Equals("overlay"))
                        {
                            // オーバーレイ
                            attribute = reader.GetAttribute("positionmode");
                            // An unknown or missing positionmode leaves the current positionMode
                            // unchanged, without an error.
                            if ("each".Equals(attribute))
                            {
                                // Each positionmode keyword maps to one PositionMode, and
                                // saveHistory writes exactly these five keywords.
                                item.appInfo.positionMode = PositionMode.targetLeftTopRightBottom;
                            }
                            else if ("bothleft".Equals(attribute))
                            {
                                item.appInfo.positionMode = PositionMode.targetBothLeftTop;
                            }
                            else if ("bothright".Equals(attribute))
                            {
                                item.appInfo.positionMode = PositionMode.targetBothRightBottom;
                            }
                            else if ("topfixed".Equals(attribute))
                            {
                                item.appInfo.positionMode = PositionMode.targetTopFixed;
                            }
                            else if ("bottomfixed".Equals(attribute))
                            {
                                item.appInfo.positionMode = PositionMode.targetBottomFixed;
                            }
                            // isOverlay opens the window in which diff elements are accepted, and
                            // the overlay end tag closes it.
                            isOverlay = true;
                        }
                        else if (reader.LocalName.Equals("diff"))
                        {
                            if (item == null)
                            {
                                throw new TCException("実況履歴ファイル不正(Code091)");
                            }
                            if (!isOverlay)
                            {
                                throw new TCException("実況履歴ファイル不正(Code092)");
                            }
                            // オーバーレイ位置差分
                            attribute = reader.GetAttribute("left");
                            try
                            {
                                // All four offsets are required whole numbers. They are parsed in
                                // order, and the first missing or non-numeric one stops loading
                                // with its own message.
                                item.appInfo.diffLeft = int.Parse(attribute);
                            }
                            catch (Exception)
                            {
                                throw new TCException("diff:leftの値不正");
                            }
                            attribute = reader.GetAttribute("top");
                            try
                            {
                                item.appInfo.diffTop = int.Parse(attribute);
                            }
                            catch (Exception)
                            {
                                throw new TCException("diff:topの値不正");
                            }
                            attribute = reader.GetAttribute("right");
                            try
                            {
                                item.appInfo.diffRight = int.Parse(attribute);
                            }
                            catch (Exception)
                            {
                                throw new TCException("diff:rightの値不正");
                            }
                            attribute = reader.GetAttribute("bottom");
                            try
                            {
                                item.appInfo.diffBottom = int.Parse(attribute);
                            }
                            catch (Exception)
                            {
                                throw new TCException("diff:bottomの値不正");
                            }
                        }
                        else if (reader.LocalName.Equals("livemedia"))
                        {
                            //  実況メディア
                            if (item == null)
                            {
                                throw new TCException("実況履歴ファイル不正(Code101)");
                            }

                            attribute = reader.GetAttribute("type");
                            // The media keyword sets item.liveMedia.media. saveHistory pairs 2ch
                            // with a live2ch child, twitter with twitter and nicojk with niconico;
                            // an unknown keyword stops loading.
                            if ("2ch".Equals(attribute))
                            {
                                item.liveMedia.media = LiveMediaEnum.live2ch;

                                // ファイルバージョン４未満はデフォルトでnet

                                if (this.FileVersion >= this.file_version_4)
                                {
                                    // From version 4 onward boardtype must be net, open or sc.
                                    // Example: a 3.5 file skips the attribute and gets net.
                                    attribute = reader.GetAttribute("boardtype");

                                    if ("net".Equals(attribute))
                                    {
                                        boardType = Board2chType.net;
                                    }
                                    else if ("open".Equals(attribute))
                                    {
                                        boardType = Board2chType.open;
                                    }
                                    else if ("sc".Equals(attribute))
                                    {
                                        boardType = Board2chType.sc;
                                    }
                                    else
                                    {
                                        throw new TCException("実況ファイル不正(Code102)");
                                    }
                                }
                                else
                                {
                                    boardType = Board2chType.net;
                                }
                                // boardType is not reset per history. A non-2ch history still
                                // keeps the last 2ch board type, which media2ch uses to pick the
                                // option slot.
                                item.liveMedia.boardType = boardType;

                            }
                            else if ("twitter".Equals(attribute))
                            {
                                item.liveMedia.media = LiveMediaEnum.twitter;
                            }
                            else if ("nicojk".Equals(attribute))
                            {
                                item.liveMedia.media = LiveMediaEnum.liveNico;
                            }
                            else
                            {
                                throw new TCException("livemedia:typeの値不正");
                            }

                            // isLiveMedia lets live2ch, twitter and niconico elements through
                            // until the livemedia end tag.
                            isLiveMedia = true;
                        }
                        else if (reader.LocalName.Equals("live2ch"))
                        {
                            if (item == null)
                            {
                                throw new TCException("実況履歴ファイル不正(Code111)");
                            }
                            if (isLiveMedia == false)
                            {
                                throw new TCException("実況履歴ファイル不正(Code112)");
                            }
                            //  2ch情報設定
                            attribute = reader.GetAttribute("regexp");
                            try
                            {
                                // regexp is required and must parse as a Boolean, which
                                // Boolean.Parse accepts in any letter case.
                                item.liveMedia.useRegExp = Boolean.Parse(attribute);
                            }
                            catch (Exception)
                            {
                                throw new TCException("live2ch:regexpの値不正");
                            }
                            attribute = reader.GetAttribute("threadname");
                            item.liveMedia.thread = attribute;
                            string boardName = reader.GetAttribute("boardname");
                            string boardUrl = reader.GetAttribute("boardurl");

                            // The board info joins the names read here with the board type set by
                            // the enclosing livemedia element, which is always read first because
                            // it is the parent.
                            item.liveMedia.boardInfo = new Board2chInfo(
                                boardName,
                                boardUrl,
                                boardType);
                        }
                        else if (reader.LocalName.Equals("twitter"))
                        {
                            if (item == null)
                            {
                                throw new TCException("実況履歴ファイル不正(Code121)");
                            }
                            if (isLiveMedia == false)
                            {
                                throw new TCException("実況履歴ファイル不正(Code122)");
                            }
                            //  Twitter情報設定
                            attribute = reader.GetAttribute("hash");
                            // The hashtag is stored as given, and is null when the attribute is
                            // missing.
                            item.liveMedia.HashTag = attribute;
                        }
                        else if (reader.LocalName.Equals("niconico"))
                        {
                            if (item == null)
                            {
                                throw new TCException("実況ファイル不正(Code131)");
                            }
                            if (isLiveMedia == false)
                            {
                                throw new TCException("実況ファイル不正(Code132)");
                            }

                            attribute = reader.GetAttribute("type");

                            NicoChannelListInfo channelInfo = null;

                            // The type keyword picks the channel class: tv the base class, radio
                            // and bs the derived ones. The radio cast below and the radio branch
                            // of saveHistory both depend on this choice.
                            if ("tv".Equals(attribute))
                            {
                                channelInfo = new NicoChannelListInfo();
                            }
                            else if ("radio".Equals(attribute))
                            {
                                channelInfo = new NicoRadioChannelListInfo();
                            }
                            else if ("bs".Equals(attribute))
                            {
                                channelInfo = new NicoBsChannelListInfo();
                            }
                            else
                            {
                                throw new TCException("実況ファイル不正(Code133)");
                            }

                            attribute = reader.GetAttribute("id");
                            try
                            {
                                // Channel id and number are both required integers; a missing or
                                // non-numeric value stops loading.
                                channelInfo.channelId = int.Parse(attribute);
                            }
                            catch (Exception)
                            {
                                throw new TCException("実況ファイル不正(Code134)");
                            }

                            attribute = reader.GetAttribute("no");
                            try
                            {
                                channelInfo.no = int.Parse(attribute);
                            }
                            catch (Exception)
                            {
                                throw new TCException("実況ファイル不正(Code135)");
                            }

                            attribute = reader.GetAttribute("name");
                            channelInfo.channelName = attribute;
                            attribute = reader.GetAttribute("videoId");
                            channelInfo.videoId = attribute;

                            // A radio channel must be a NicoRadioChannelListInfo for this cast to
                            // succeed. The "radio" branch above creates exactly that type.
                            if (channelInfo.channelType == NicoChannelType.radio)
                            {
                                attribute = reader.GetAttribute("radikoId");
                                ((NicoRadioChannelListInfo)channelInfo).radikoId = attribute;
                            }

                            // The channel object replaces whatever channelListInfo the new
                            // RealiveInfo held.
                            item.liveMedia.channelListInfo = channelInfo;
                        }
                        else if (reader.LocalName.Equals("optionInfo"))
                        {
                            // optionInfo is accepted only inside a history, because
                            // realiveHistoryItem is null outside one.
                            if (realiveHistoryItem == null)
                            {
                                throw new TCException("実況履歴ファイル不正(Code141)");
                            }

                            // Each history starts from a copy of the global options, so any
                            // setting missing from the file keeps the global value.
                            curOption = this.optionInfo.Clone();
                        }
                        else if (reader.LocalName.Equals("viewOption"))
                        {
                            if (curOption == null)
                            {
                                throw new TCException("実況履歴ファイル不正(Code151)");
                            }
                            // viewOption opens the window for font, commentSpeed, upDownViewTime,
                            // commentColor and commentShadow.
                            isViewOption = true;
                        }
                        else if (reader.LocalName.Equals("font"))
                        {
                            if (curOption == null)
                            {
                                throw new TCException("実況履歴ファイル不正(Code161)");
                            }
                            if (!isViewOption)
                            {
                                throw new TCException("実況履歴ファイル不正(Code162)");
                            }

                            // A font type other than small, normal or large is passed over without
                            // an error, and no font field changes.
                            attribute = reader.GetAttribute("type");
                            if ("small".Equals(attribute))
                            {
                                // The font name is taken as given and is null when the attribute
                                // is missing.
                                curOption.smallFont = reader.GetAttribute("name");
                                attribute = reader.GetAttribute("size");

                                try
                                {
                                    // Sizes are parsed with the current culture, the same one
                                    // decimal.ToString uses when saveHistory writes them. Example:
                                    // 5 is below 6, so smallSize becomes 12.
                                    curOption.smallSize = decimal.Parse(attribute);

                                    // Font sizes outside 6 to 50, or that cannot be parsed, fall
                                    // back to a default instead of failing. The defaults are 12
                                    // for small, 20 for normal and 28 for large.
                                    if (curOption.smallSize < 6 ||
                                        curOption.smallSize > 50)
                                    {
                                        curOption.smallSize = 12;
                                    }
                                }
                                catch (Exception)
                                {
                                    curOption.smallSize = 12;
                                }
                            }
                            else if ("normal".Equals(attribute))
                            {
                                curOption.normalFont = reader.GetAttribute("name");
                                attribute = reader.GetAttribute("size");

                                try
                                {
                                    curOption.normalSize = decimal.Parse(attribute);

                                    if (curOption.normalSize < 6 ||
                                        curOption.normalSize > 50)
                                    {
                                        curOption.normalSize = 20;
                                    }
                                }
                                catch (Exception)
                                {
                                    curOption.normalSize = 20;
                                }
                            }
                            else if ("large".Equals(attribute))
                            {
                                curOption.largeFont = reader.GetAttribute("name");
                                attribute = reader.GetAttribute("size");

                                try
                                {
                                    curOption.largeSize = decimal.Parse(attribute);

                                    if (curOption.largeSize < 6 ||
                                        curOption.largeSize > 50)
                                    {
                                        curOption.largeSize = 28;
                                    }
                                }
                                catch (Exception)
                                {
                                    curOption.largeSize = 28;
                                }
                            }
                        }
                        else if (reader.LocalName.Equals("commentSpeed"))
                        {
                            if (curOption == null)
                            {
                                throw new TCException("実況履歴ファイル不正(Code171)");
                            }
                            if (!isViewOption)
                            {
                                throw new TCException("実況履歴ファイル不正(Code172)");
                            }

                            attribute = reader.GetAttribute("rate");
                            try
                            {
                                // Example: 600 is above 500 and becomes 100, while 20 and 500 are
                                // both kept as written.
                                curOption.commentSpeed = decimal.Parse(attribute);

                                // A comment speed outside 20 to 500, or one that cannot be parsed,
                                // becomes 100.
                                if (curOption.commentSpeed < 20 ||
                                    curOption.commentSpeed > 500)
                                {
                                    curOption.commentSpeed = 100;
                                }
                            }
                            catch (Exception)
                            {
                                curOption.commentSpeed = 100;
                            }
                        }
                        else if (reader.LocalName.Equals("upDownViewTime"))
                        {
                            if (curOption == null)
                            {
                                throw new TCException("実況履歴ファイル不正(Code181)");
                            }
                            if (!isViewOption)
                            {
                                throw new TCException("実況履歴ファイル不正(Code182)");
                            }

                            attribute = reader.GetAttribute("time");
                            try
                            {
                                // Example: 0.5 is below 1 and becomes 2.5, while a missing value
                                // throws Code183.
                                curOption.upDownViewTime = decimal.Parse(attribute);

                                // A value outside 1 to 10 falls back to 2.5, but an unparsable
                                // value is an error (Code183), unlike the font and speed settings.
                                if (curOption.upDownViewTime < 1 ||
                                    curOption.upDownViewTime > 10)
                                {
                                    curOption.upDownViewTime = 2.5m;
                                }
                            }
                            catch (Exception)
                            {
                                throw new TCException("実況履歴ファイル不正(Code183)");
                            }
                        }
                        else if (reader.LocalName.Equals("commentColor"))
                        {
                            if (curOption == null)
                            {
                                throw new TCException("実況履歴ファイル不正(Code191)");
                            }

                            if (!isViewOption)
                            {
                                throw new TCException("実況履歴ファイル不正(Code192)");
                            }

                            attribute = reader.GetAttribute("value");

                            // TenUtils.checkColor decides which color strings are valid, and a
                            // failed check stops loading with Code193.
                            if (!TenUtils.checkColor(attribute))
                            {
                                throw new TCException("実況履歴ファイル不正(Code193)");
                            }
                            curOption.commentColor = attribute;
                        }
                        else if (reader.LocalName.Equals("commentShadow"))
                        {
                            // Unlike its sibling elements, this does not check curOption for null.
                            if (!isViewOption)
                            {
                                throw new TCException("オプションファイル不正(Code201)");
                            }

                            attribute = reader.GetAttribute("value");
                            try
                            {
                                // The value must parse as a Boolean; anything else stops loading
                                // with Code202.
                                curOption.commentShadow = Boolean.Parse(attribute);
                            }
                            catch (Exception)
                            {
                                throw new TCException("オプションファイル不正(Code202)");
                            }
                        }
                        else if (reader.LocalName.Equals("liveMediaOption"))
                        {
                            if (curOption == null)
                            {
                                throw new TCException("実況履歴ファイル不正(Code211)");
                            }
                            // liveMediaOption opens the window for media2ch, twitterOption and
                            // asciiArtView.
                            isLiveMediaOption = true;
                        }
                        else if (reader.LocalName.Equals("media2ch"))
                        {
                            if (curOption == null)
                            {
                                throw new TCException("実況履歴ファイル不正(Code221)");
                            }
                            if (!isLiveMediaOption)
                            {
                                throw new TCException("実況履歴ファイル不正(Code222)");
                            }

                            // 板の種類ごとにオプションを置く
                            Option2ch option = new Option2ch();
                            // The 2ch options are stored in the slot for the board type taken from
                            // the last livemedia element. This matches how saveHistory picks the
                            // slot from the item's boardType.
                            option.boardType = boardType;
                            // Example: after a livemedia element with boardtype open, this options
                            // object is stored in optionOpen2ch.
                            switch (boardType)
                            {
                                case Board2chType.net:
                                    curOption.option2chnet = option;
                                    break;

                                case Board2chType.open:
                                    curOption.optionOpen2ch = option;
                                    break;

                                case Board2chType.sc:
                                    curOption.option2chsc = option;
                                    break;
                            }

                            attribute = reader.GetAttribute("nextRes");
                            try
                            {
                                option.nextListViewPos = int.Parse(attribute);
                            }
                            catch (Exception)
                            {
                                // If nextRes is missing or invalid it becomes 900, and a missing
                                // or invalid interval becomes 5000. A bad range leaves the cloned
                                // value unchanged.
                                option.nextListViewPos = 900;
                            }

                            attribute = reader.GetAttribute("interval");
                            try
                            {
                                option.TimeLineInterval = int.Parse(attribute);
                            }
                            catch (Exception)
                            {
                                option.TimeLineInterval = 5000;
                            }

                            attribute = reader.GetAttribute("range");
                            try
                            {
                                int range = int.Parse(attribute);
                                option.TimeLineRange = range;
                            }
                            catch (Exception)
                            {
                            }

                            attribute = reader.GetAttribute("autoSelectMode");
                            // If autoSelectMode is missing it means none, which is also what
                            // saveHistory writes by leaving the attribute out. Any other unknown
                            // value is an error.
                            if (attribute == null)
                            {
                                option.autoThreadSelectMode = AutoThreadSelectMode.none;
                            }
                            else
                            {
                                if ("newest".Equals(attribute))
                                {
                                    option.autoThreadSelectMode = AutoThreadSelectMode.newest;
                                }
                                else if ("oldest".Equals(attribute))
                                {
                                    option.autoThreadSelectMode = AutoThreadSelectMode.oldest;
                                }
                                else if ("most".Equals(attribute))
                                {
                                    option.autoThreadSelectMode = AutoThreadSelectMode.most;
                                }
                                else if ("fewest".Equals(attribute))
                                {
                                    option.autoThreadSelectMode = AutoThreadSelectMode.fewest;
                                }
                                else
                                {
                                    throw new TCException("実況履歴ファイル不正(Code231)");
                                }
                            }
                        }
                        else if (reader.LocalName.Equals("twitterOption"))
                        {
                            if (curOption == null)
                            {
                                throw new TCException("実況履歴ファイル不正(Code241)");
                            }
                            if (!isLiveMediaOption)
                            {
                                throw new TCException("実況履歴ファイル不正(Code242)");
                            }

                            attribute = reader.GetAttribute("interval");
                            try
                            {
                                // twitterOption changes curOption.twitter in place instead of
                                // creating a new object, so unread fields keep their cloned
                                // values.
                                curOption.twitter.TimeLineInterval = int.Parse(attribute);
                            }
                            catch (Exception)
                            {
                                // A missing or invalid interval becomes 1000, and a missing or
                                // invalid range keeps the cloned value.
                                curOption.twitter.TimeLineInterval = 1000;
                            }

                            attribute = reader.GetAttribute("range");
                            try
                            {
                                int range = int.Parse(attribute);
                                curOption.twitter.TimeLineRange = range;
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

                            attribute = reader.GetAttribute("sethidden");
                            try
                            {
                                // A missing or invalid sethidden or AACount is ignored, so the
                                // cloned value stays.
                                curOption.realive.NotVisibleAAFlag = Boolean.Parse(attribute);
                            }
                            catch (Exception)
                            {
                            }

                            // AAChar is assigned directly, so a missing attribute sets AAChars to
                            // null.
                            curOption.realive.AAChars = reader.GetAttribute("AAChar");

                            attribute = reader.GetAttribute("AACount");
                            try
                            {
                                curOption.realive.LeastAACharCount = int.Parse(attribute);
                            }
                            catch (Exception)
                            {
                            }
                        }
                        else if (reader.LocalName.Equals("NGList"))
                        {
                            if (realiveHistoryItem == null)
                            {
                                throw new TCException("実況履歴ファイル不正(Code261)");
                            }

                            // A fresh list replaces the history's NG list, so NGInfo elements from
                            // an earlier NGList in the same history are dropped.
                            isNGList = true;
                            realiveHistoryItem.ngList = new List<NGInfo>();
                        }
                        else if (reader.LocalName.Equals("NGInfo"))
                        {
                            if (!isNGList)
                            {
                                // NGInfo is accepted only between NGList tags.
                                throw new TCException("実況履歴ファイル不正(Code271)");
                            }

                            NGInfo ngInfo = new NGInfo();
                            attribute = reader.GetAttribute("type");
                            if ("id".Equals(attribute))
                            {
                                ngInfo.ngType = NGInfoType.id;
                            }
                            else if ("comment".Equals(attribute))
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

                            attribute = reader.GetAttribute("regexp");
                            try
                            {
                                // regexp is required here, and a missing value stops loading with
                                // Code274.
                                ngInfo.isRegExp = Boolean.Parse(attribute);
                            }
                            catch (Exception)
                            {
                                throw new TCException("実況履歴ファイル不正(Code274)");
                            }

                            // 重複設定チェック
                            if (!NGUtils.isNGSet(ngInfo, realiveHistoryItem.ngList))
                            {
                                // An entry that NGUtils.isNGSet reports as already set is skipped,
                                // so repeated entries are loaded once.
                                realiveHistoryItem.ngList.Add(ngInfo);
                            }
                        }
                        else if (reader.LocalName.Equals("graphViewOption"))
                        {
                            if (curOption == null)
                            {
                                throw new TCException("実況履歴ファイル不正(Code281)");
                            }

                            // グラフ
                            isGraph = true;

                            // グラフフォームのオプション
                            realiveHistoryItem.isGraphOption = true;

                            attribute = reader.GetAttribute("left");
                            // A position or size attribute is read only when present. A value that
                            // is present but invalid is an error.
                            if (attribute != null)
                            {
                                try
                                {
                                    curOption.graphViewOption.left = int.Parse(attribute);
                                }
                                catch
                                {
                                    throw new TCException("実況履歴ファイル不正(Code282)");
                                }
                            }

                            attribute = reader.GetAttribute("top");
                            if (attribute != null)
                            {
                                try
                                {
                                    curOption.graphViewOption.top = int.Parse(attribute);
                                }
                                catch
                                {
                                    throw new TCException("実況履歴ファイル不正(Code283)");
                                }
                            }

                            attribute = reader.GetAttribute("width");
                            if (attribute != null)
                            {
                                try
                                {
                                    curOption.graphViewOption.width = int.Parse(attribute);
                                }
                                catch
                                {
                                    throw new TCException("実況履歴ファイル不正(Code284)");
                                }
                            }

                            attribute = reader.GetAttribute("height");
                            if (attribute != null)
                            {
                                try
                                {
                                    curOption.graphViewOption.height = int.Parse(attribute);
                                }
                                catch
                                {
                                    throw new TCException("実況履歴ファイル不正(Code285)");
                                }
                            }
                        }
                        else if (reader.LocalName.Equals("commentGraph"))
                        {
                            if (curOption == null)
                            {
                                throw new TCException("実況履歴ファイル不正(Code291)");
                            }

                            if (!isGraph)
                            {
                                throw new TCException("実況履歴ファイル不正(Code292)");
                            }

                            attribute = reader.GetAttribute("color");

                            if (!TenUtils.checkColor(attribute))
                            {
                                throw new TCException("実況履歴ファイル不正(Code293)");
                            }

                            curOption.graphViewOption.commentGraphColor = attribute;
                        }
                        else if (reader.LocalName.Equals("timeLineGraph"))
                        {
                            if (curOption == null)
                            {
                                throw new TCException("実況履歴ファイル不正(Code301)");
                            }

                            if (!isGraph)
                            {
                                throw new TCException("実況履歴ファイル不正(Code302)");
                            }

                            // view must parse as a Boolean and color must pass checkColor; either
                            // failure stops loading.
                            attribute = reader.GetAttribute("view");

                            try
                            {
                                curOption.graphViewOption.isTimeLine = Boolean.Parse(attribute);
                            }
                            catch
                            {
                                throw new TCException("実況履歴ファイル不正(Code303)");
                            }

                            attribute = reader.GetAttribute("color");

                            if (!TenUtils.checkColor(attribute))
                            {
                                throw new TCException("実況履歴ファイル不正(Code304)");
                            }

                            curOption.graphViewOption.timeLineColor = attribute;
                        }
                        else if (reader.LocalName.Equals("sumGraph"))
                        {
                            if (curOption == null)
                            {
                                throw new TCException("実況履歴ファイル不正(Code311)");
                            }

                            if (!isGraph)
                            {
                                throw new TCException("実況履歴ファイル不正(Code312)");
                            }

                            attribute = reader.GetAttribute("view");

                            try
                            {
                                curOption.graphViewOption.isSumGraph = Boolean.Parse(attribute);
                            }
                            catch
                            {
                                throw new TCException("実況履歴ファイル不正(Code313)");
                            }

                            attribute = reader.GetAttribute("color");

                            if (!TenUtils.checkColor(attribute))
                            {
                                throw new TCException("実況履歴ファイル不正(Code314)");
                            }

                            curOption.graphViewOption.sumGraphColor = attribute;
                        }
                        else if (reader.LocalName.Equals("liveGraphOption"))
                        {
                            if (curOption == null)
                            {
                                throw new TCException("実況履歴ファイル不正(Code321)");
                            }

                            if (!isGraph)
                            {
                                throw new TCException("実況履歴ファイル不正(Code322)");
                            }

                            attribute = reader.GetAttribute("mode");

                            // mode must be realtime or all, which are the only two keywords
                            // saveHistory writes.
                            if ("realtime".Equals(attribute))
                            {
                                curOption.graphViewOption.chartViewMode = LiveChartViewEnum.realtime;
                            }
                            else if ("all".Equals(attribute))
                            {
                                curOption.graphViewOption.chartViewMode = LiveChartViewEnum.allview;
                            }
                            else
                            {
                                throw new TCException("実況履歴ファイル不正(Code323)");
                            }

                            attribute = reader.GetAttribute("range");

                            try
                            {
                                // Example: a range of 0 fails the 1 to 60 test, and a missing
                                // range makes int.Parse throw, so both are reported as Code325.
                                int nRange = int.Parse(attribute);
                                // The range must be between 1 and 60. The TCException thrown here
                                // is caught by the catch below, so an out-of-range value is also
                                // reported as Code325.
                                if (nRange < 1 || nRange > 60)
                                {
                                    throw new TCException("実況履歴ファイル不正(Code324)");
                                }
                                curOption.graphViewOption.liveGraphViewRange = nRange;
                            }
                            catch
                            {
                                throw new TCException("実況履歴ファイル不正(Code325)");
                            }

                            attribute = reader.GetAttribute("interval");

                            try
                            {
                                // The interval attribute is optional. A value outside 1 to 60 is
                                // reported as Code327 for the same reason.
                                if (attribute != null)
                                {
                                    // Example: an interval of 0.5 is below 1 and fails, while 1.5
                                    // is kept as 1.5.
                                    decimal decInterval = decimal.Parse(attribute);
                                    if (decInterval < 1 || decInterval > 60)
                                    {
                                        throw new TCException("実況履歴ファイル不正(Code326)");
                                    }

                                    curOption.graphViewOption.graphViewInterval = decInterval;
                                }
                            }
                            catch
                            {
                                throw new TCException("実況履歴ファイル不正(Code327)");
                            }
                        }

                        // 空要素の場合は終了タグが来ないので、ここで閉じる
                        if (reader.IsEmptyElement)
                        {
                            // An empty element produces no EndElement node, so the depth is
                            // lowered here to keep nCountStep in step with the nesting.
                            nCountStep--;

                            // ファイルリスト
                            if (reader.LocalName.Equals("filelist"))
                            {
                                isFileList = false;
                            }
                            // カテゴリー
                            else if (reader.LocalName.Equals("category"))
                            {
                                // An empty category element gets no end tag, so it is closed here
                                // the same way as the EndElement branch. It is attached to its
                                // parent category, or to the root list when no category is open.
                                realiveCategoryItem = historyTree[historyTree.Count - 1];
                                // The entry popped is the category just pushed by the category
                                // branch above, since an empty element has no children to read
                                // first.
                                historyTree.Remove(realiveCategoryItem);
                                if (historyTree.Count == 0)
                                {
                                    this.historyList.Add(realiveCategoryItem);
                                }
                                else
                                {
                                    historyTree[historyTree.Count - 1].childs.Add(
                                    realiveCategoryItem);
                                }
                            }
                            // NGリスト
                            else if (reader.LocalName.Equals("NGList"))
                            {
                                isNGList = false;
                            }
                        }
                    }
                    else if (reader.NodeType == XmlNodeType.EndElement)
                    {
                        // 要素の終了タグが入力されたときの処理を行う
                        if (reader.LocalName.Equals("history"))
                        {
                            // 履歴情報を登録する
                            if (historyTree.Count == 0)
                            {
                                // A history is attached only when its end tag is reached, so every
                                // child element has already filled it. A history that ends without
                                // an optionInfo gets a clone of the global options, so saveHistory
                                // can always read realiveHistory.optionInfo.
                                this.historyList.Add(realiveHistoryItem);
                            }
                            else
                            {
                                // A history inside categories is added to the innermost open
                                // category's childs, in file order.
                                historyTree[historyTree.Count - 1].childs.Add(
                                    realiveHistoryItem);
                            }

                            if (realiveHistoryItem.optionInfo == null)
                            {
                                realiveHistoryItem.optionInfo = this.optionInfo.Clone();
                            }

                            // Clearing the item here makes any live, filelist, dalvodex,
                            // optionInfo or NGList element outside a history fail its null check.
                            realiveHistoryItem = null;
                        }
                        else if(reader.LocalName.Equals("category"))
                        {
                            // Closing a category pops it and attaches it to the new top of the
                            // stack, or to the root list when the stack is empty. Example: for
                            // category A holding category B, B's end tag adds B to A's childs, and
                            // A's end tag adds A to historyList.
                            realiveCategoryItem = historyTree[historyTree.Count - 1];
                            historyTree.Remove(realiveCategoryItem);
                            if (historyTree.Count == 0)
                            {
                                this.historyList.Add(realiveCategoryItem);
                            }
                            else
                            {
                                historyTree[historyTree.Count - 1].childs.Add(
                                realiveCategoryItem);
                            }
                        }
                        else if (reader.LocalName.Equals("dalvodex"))
                        {
                            // 実況情報を置き換える
                            realiveHistoryItem.realiveInfo = item;
                            // The parsed RealiveInfo replaces the one the history was created with
                            // only at the end tag. Until then, checks such as the filetype check
                            // see the old realiveInfo.
                            item = null;
                        }
                        else if (reader.LocalName.Equals("overlay"))
                        {
                            isOverlay = false;
                        }
                        else if (reader.LocalName.Equals("livemedia"))
                        {
                            isLiveMedia = false;
                        }
                        else if (reader.LocalName.Equals("filelist"))
                        {
                            // ファイルリスト
                            isFileList = false;
                        }
                        else if (reader.LocalName.Equals("optionInfo"))
                        {
                            // オプションを置き換える
                            realiveHistoryItem.optionInfo = curOption;
                            // The options are stored only when optionInfo closes, so an optionInfo
                            // left unclosed never reaches the history.
                            curOption = null;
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
                            isNGList = false;
                        }
                        else if (reader.LocalName.Equals("graphViewOption"))
                        {
                            isGraph = false;
                        }

                        // Every end tag lowers the depth, including tags for elements this loop
                        // does not handle, so checkElement sees the true nesting.
                        nCountStep--;
                    }
                }
            }
            finally
            {
                // The reader is closed even when a format error stops loading. Histories attached
                // before the error stay in historyList.
                if (reader != null)
                {
                    reader.Close();
                }
            }

            /// IDを持たない実況情報にIDを作成する
            foreach (RealiveInfo realiveInfo in CreateIdRealiveList)
            {
                // The RealiveInfo overload is chosen here, and it builds the id from RealiveName
                // without a uniqueness search. This loop runs only when parsing ended normally,
                // because any exception leaves through the finally first.
                this.createRealiveId(realiveInfo);
            }
        }

        /// <summary>
        /// 実況情報の「実況ID」を生成する
        /// </summary>
        /// <param name="realiveInfo">実況情報</param>
        private void createRealiveId(RealiveInfo realiveInfo)
        {
            // この実況情報の名前からIDを作成する

            String realiveId = "";
            // Unlike the history id, this id is taken from the name without checking for
            // duplicates.
            realiveId = RealiveUtils.createRealiveId(realiveInfo.RealiveName);

            // The generated id replaces the null or blank value stored during parsing.
            realiveInfo.Id = realiveId;
        }

        /// 不正エレメントの存在チェック
        /// <param name="reader">ファイルリーダー</param>
        /// <param name="nCount">現在のレベル（カウント）</param>
        /// <param name="categoryCount">現在のカテゴリ階層数</param>
        /// <returns>処理結果</returns>
        private bool checkElement(XmlTextReader reader,
            int nCount,
            int categoryCount)
        {
            // isError ends true when the element name is allowed at its depth; loadFromFile treats
            // a false result as a malformed file.
            bool isError = false;

            // Returns true when the element sits at a depth where its name is not expected, and
            // loadFromFile treats that as a malformed file. The first switch uses absolute depth,
            // so "historylist" must be at depth 1 and a top-level "category" at depth 2. The
            // second switch subtracts the open category count, so a history nested in two
            // categories is still checked as depth 2. For example, an element at depth 5 under 2
            // categories is checked as level 3.
            switch (nCount)
            {
                // Depth 1 accepts only historylist, and the second switch has no case for level 1,
                // so any other name at depth 1 is refused.
                case 1:
                    if (reader.LocalName.Equals("historylist"))
                    {
                        isError = true;
                    }
                    break;
                // A category directly under historylist is accepted here, before the
                // category-relative check runs.
                case 2:
                    if (reader.LocalName.Equals("category"))
                    {
                        isError = true;
                    }
                    break;
            }

            // The second check runs only when the first did not accept the element. Example: a
            // history at depth 3 inside one category is level 2 and accepted, and a font at depth
            // 5 under no category is level 5 and accepted.
            if (isError == false)
            {
                // The level is relative to the innermost category. At level 2 a history or
                // category may appear, at 3 the parts of a history, at 4 their sections, and at 5
                // the leaf settings. A name not listed at any level is never rejected here.
                switch (nCount - categoryCount)
                {
                    // Level 2 also covers nested categories: a category at depth 3 under one open
                    // category is level 2, because the new category is not yet on the stack when
                    // it is checked.
                    case 2:
                        if (reader.LocalName.Equals("history") ||
                            reader.LocalName.Equals("category"))
                        {
                            isError = true;
                        }
                        break;
                    case 3:
                        if (reader.LocalName.Equals("dalvodex") ||
                            reader.LocalName.Equals("live") ||
                            reader.LocalName.Equals("optionInfo") ||
                            reader.LocalName.Equals("filelist"))
                        {
                            isError = true;
                        }
                        break;
                    case 4:
                        if (reader.LocalName.Equals("realive") ||
                            reader.LocalName.Equals("application") ||
                            reader.LocalName.Equals("overlay") ||
                            reader.LocalName.Equals("livemedia") ||
                            reader.LocalName.Equals("viewOption") ||
                            reader.LocalName.Equals("liveMediaOption") ||
                            reader.LocalName.Equals("file") ||
                            reader.LocalName.Equals("graphViewOption") ||
                            reader.LocalName.Equals("NGList"))
                        {
                            isError = true;
                        }
                        break;
                    case 5:
                        if (reader.LocalName.Equals("diff") ||
                            reader.LocalName.Equals("live2ch") ||
                            reader.LocalName.Equals("twitter") ||
                            reader.LocalName.Equals("niconico") ||
                            reader.LocalName.Equals("font") ||
                            reader.LocalName.Equals("commentColor") ||
                            reader.LocalName.Equals("upDownViewTime") ||
                            reader.LocalName.Equals("commentShadow") ||
                            reader.LocalName.Equals("commentSpeed") ||
                            reader.LocalName.Equals("media2ch") ||
                            reader.LocalName.Equals("twitterOption") ||
                            reader.LocalName.Equals("asciiArtView") ||
                            reader.LocalName.Equals("commentGraph") ||
                            reader.LocalName.Equals("timeLineGraph") ||
                            reader.LocalName.Equals("sumGraph") ||
                            reader.LocalName.Equals("liveGraphOption") ||
                            reader.LocalName.Equals("NGInfo"))
                        {
                            isError = true;
                        }
                        break;
                }
            }

            // Any name missing from its level's list, including names loadFromFile has no branch
            // for, makes the result false. The check looks only at depth, not at which parent
            // actually encloses the element.
            return isError;
        }

        /// <summary>
        /// 実況履歴情報をファイルに保存する
        /// </summary>
        public void saveToFile()
        {
            // ファイル保存
            String fileName = TenUtils.getStartupPath() +
                @"\" + RealiveHistoryList.history_file;

            // The title goes to FileUtils.saveToFile together with the target path, which is the
            // same startup-folder file loadFromFile reads.
            String title = "実況履歴ファイル";

            // FileSave is passed as a callback that receives the file name to write; when, and
            // with which name, it is called is decided by FileUtils.saveToFile.
            FileUtils.saveToFile(title, fileName, this.FileSave);
        }

        /// <summary>
        /// 実況履歴情報をファイルに書き出す
        /// </summary>
        /// <param name="stFileName">ファイル名</param>
        private void FileSave(string stFileName)
        {
            // XmlTextWriterの引数でファイル名を指定する
            XmlTextWriter writer = null;

            // Errors held by the ErrorInfo singleton are cleared before writing starts.
            ErrorInfo.Instance.ClearError();

            // Only a finally follows, so a write error still leaves FileSave, after the writer has
            // been flushed and closed, and whatever was already written stays in stFileName.
            try
            {
                // UTF-8で出力する
                writer = new XmlTextWriter(stFileName, System.Text.Encoding.UTF8);

                // 読みやすいようにインデントを付ける
                writer.Formatting = Formatting.Indented;

                // ドキュメントの先頭を作成する
                writer.WriteStartDocument(true);

                // 最初のノードを作る
                writer.WriteStartElement("historylist");
                // The version written is always the current version string, so a saved file is
                // read back under version 4 rules.
                writer.WriteAttributeString("version", RealiveHistoryList.file_version_str);

                // 配信一覧
                foreach (RealiveHistory historyItem in this.historyList)
                {
                    switch (historyItem.dataType)
                    {
                        case RealiveDataType.category:
                            saveCategory(historyItem, writer);
                            break;
                        case RealiveDataType.realive:
                            // The loop writes root entries in list order. Categories write their
                            // children recursively, so the saved nesting matches the tree the
                            // loader rebuilds.
                            this.saveHistory(historyItem, writer);
                            break;
                    }
                }

                // 終了
                writer.WriteEndElement();
            }
            finally
            {
                // ファイル出力終了
                if (writer != null)
                {
                    writer.Flush();
                    writer.Close();
                }
            }
        }
        /// <summary>
        /// Writes a category and all of its children inside one category element. The loader uses
        /// this nesting to rebuild the tree.
        /// </summary>
        internal void saveCategory(RealiveHistory category, XmlTextWriter writer)
        {
            // カテゴリ要素
            writer.WriteStartElement("category");
            // The name is written as stored, and the loader requires it to be non-blank when the
            // file is read back.
            writer.WriteAttributeString("name", category.categoryName);

            // Children are written in list order inside this category element, so the reload
            // rebuilds both their order and their nesting.
            foreach (RealiveHistory childInfo in category.childs)
            {
                switch (childInfo.dataType)
                {
                    case RealiveDataType.category:
                        this.saveCategory(childInfo, writer);
                        break;
                    case RealiveDataType.realive:
                        this.saveHistory(childInfo, writer);
                        break;
                }
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// 実況情報のファイル保存を行う
        /// </summary>
        /// <param name="realiveHistory">実況情報</param>
        /// <param name="writer">ファイルライター</param>
        internal virtual void saveHistory(RealiveHistory realiveHistory, XmlTextWriter writer)
        {
            // 実況情報ファイル
            writer.WriteStartElement("history");

            // The loader requires a non-blank id here, and because the saved version is 4.0 it
            // also requires the dalvodex id written next.
            writer.WriteAttributeString("id", realiveHistory.historyId);

            RealiveInfo item = realiveHistory.realiveInfo;

            // 配信情報
            writer.WriteStartElement("dalvodex");
            writer.WriteAttributeString("id", item.Id);
            writer.WriteAttributeString("name", item.RealiveName);

            // Only normal and melnelin are written. melnelin also carries tcnoteid, which the
            // loader then requires.
            switch (item.realiveType)
            {
                case RealiveType.normal:
                    writer.WriteAttributeString("type", "normal");
                    break;
                case RealiveType.melnelin:
                    writer.WriteAttributeString("type", "melnelin");
                    writer.WriteAttributeString("tcnoteid", item.melneLinId);
                    break;
            }

            // 実況日時
            writer.WriteStartElement("realive");

            switch (item.scheduleInfo.scheduleMode)
            {
                case RealiveScheduleMode.once:
                    break;
                case RealiveScheduleMode.daily:
                    break;
                case RealiveScheduleMode.weekly:
                    break;
            }
            // Boolean values are written with bool.ToString as True or False, which Boolean.Parse
            // reads back.
            writer.WriteAttributeString("setdate", item.scheduleInfo.once.liveDateFlag.ToString());
            // Dates are written in a fixed pattern, and the loader reads them back with
            // DateTime.Parse.
            writer.WriteAttributeString("date", item.scheduleInfo.once.liveDate.ToString("yyyy/MM/dd HH:mm:ss"));
            writer.WriteAttributeString("isEndDate", item.scheduleInfo.once.isEndDate.ToString());
            if (item.scheduleInfo.once.isEndDate)
            {
                // endDate is written only when isEndDate is set, which is the same condition under
                // which the loader reads it.
                writer.WriteAttributeString("endDate",
                    item.scheduleInfo.once.endDate.ToString("yyyy/MM/dd HH:mm:ss"));
            }
            writer.WriteEndElement();

            // アプリケーション情報
            writer.WriteStartElement("application");
            writer.WriteAttributeString("filename", item.appInfo.AppPath);
            writer.WriteAttributeString("args", item.appInfo.Args);
            writer.WriteEndElement();

            // 重ねる方法の設定
            writer.WriteStartElement("overlay");
            // A position mode outside the five listed leaves the attribute out, and the loader
            // then keeps the RealiveInfo default for positionMode.
            switch (item.appInfo.positionMode)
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

            // 重ねる方の差分
            writer.WriteStartElement("diff");
            // All four offsets are always written because the loader requires each of them.
            writer.WriteAttributeString("left", item.appInfo.diffLeft.ToString());
            writer.WriteAttributeString("top", item.appInfo.diffTop.ToString());
            writer.WriteAttributeString("right", item.appInfo.diffRight.ToString());
            writer.WriteAttributeString("bottom", item.appInfo.diffBottom.ToString());
            writer.WriteEndElement();
            // オーバーレイ
            writer.WriteEndElement();

            // 実況メディア
            writer.WriteStartElement("livemedia");
            switch (item.liveMedia.media)
            {
                case LiveMediaEnum.live2ch:
                    writer.WriteAttributeString("type", "2ch");

                    // boardtype is written for every 2ch entry, and the loader reads it because
                    // the file is marked as version 4.0.
                    switch (item.liveMedia.boardType)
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
                    writer.WriteAttributeString("regexp", item.liveMedia.useRegExp.ToString());
                    writer.WriteAttributeString("threadname", item.liveMedia.thread);
                    writer.WriteAttributeString("boardname", item.liveMedia.boardInfo.boardName);
                    writer.WriteAttributeString("boardurl", item.liveMedia.boardInfo.boardUrl);
                    writer.WriteEndElement();
                    break;
                case LiveMediaEnum.twitter:
                    writer.WriteAttributeString("type", "twitter");
                    writer.WriteStartElement("twitter");
                    writer.WriteAttributeString("hash", item.liveMedia.HashTag);
                    writer.WriteEndElement();
                    break;
                case LiveMediaEnum.liveNico:
                    writer.WriteAttributeString("type", "nicojk");
                    writer.WriteStartElement("niconico");

                    // The channel type keyword, and radikoId for radio, match the attributes the
                    // niconico branch of the loader reads.
                    switch (item.liveMedia.channelListInfo.channelType)
                    {
                        case NicoChannelType.tv:
                            writer.WriteAttributeString("type", "tv");
                            break;
                        case NicoChannelType.radio:
                            writer.WriteAttributeString("type", "radio");
                            // Radio channels must be stored as NicoRadioChannelListInfo for this
                            // cast. The loader always creates that type for "radio".
                            writer.WriteAttributeString("radikoId", ((NicoRadioChannelListInfo)item.liveMedia.channelListInfo).radikoId);
                            break;
                        case NicoChannelType.bs:
                            writer.WriteAttributeString("type", "bs");
                            break;
                    }

                    writer.WriteAttributeString("id", item.liveMedia.channelListInfo.channelId.ToString());
                    writer.WriteAttributeString("no", item.liveMedia.channelListInfo.no.ToString());
                    writer.WriteAttributeString("name", item.liveMedia.channelListInfo.channelName);
                    writer.WriteAttributeString("videoId", item.liveMedia.channelListInfo.videoId);
                    writer.WriteEndElement();
                    break;
            }
            writer.WriteEndElement();

            // This closes dalvodex before optionInfo and filelist are written, so on reload the
            // RealiveInfo is swapped in before the media-based filetype check runs.
            writer.WriteEndElement();

            // オプション情報
            writer.WriteStartElement("optionInfo");

            // 表示オプション
            writer.WriteStartElement("viewOption");

            // Each font element carries a type keyword, which the loader uses to pick the matching
            // name and size fields.
            writer.WriteStartElement("font");
            writer.WriteAttributeString("type", "small");
            writer.WriteAttributeString("name", realiveHistory.optionInfo.smallFont);
            writer.WriteAttributeString("size", realiveHistory.optionInfo.smallSize.ToString());
            writer.WriteEndElement();

            writer.WriteStartElement("font");
            writer.WriteAttributeString("type", "normal");
            writer.WriteAttributeString("name", realiveHistory.optionInfo.normalFont);
            writer.WriteAttributeString("size", realiveHistory.optionInfo.normalSize.ToString());
            writer.WriteEndElement();

            writer.WriteStartElement("font");
            writer.WriteAttributeString("type", "large");
            writer.WriteAttributeString("name", realiveHistory.optionInfo.largeFont);
            writer.WriteAttributeString("size", realiveHistory.optionInfo.largeSize.ToString());
            writer.WriteEndElement();

            writer.WriteStartElement("commentColor");
            writer.WriteAttributeString("value", realiveHistory.optionInfo.commentColor);
            writer.WriteEndElement();

            writer.WriteStartElement("commentShadow");
            writer.WriteAttributeString("value", realiveHistory.optionInfo.commentShadow.ToString());
            writer.WriteEndElement();

            writer.WriteStartElement("commentSpeed");
            writer.WriteAttributeString("rate", realiveHistory.optionInfo.commentSpeed.ToString());
            writer.WriteEndElement();

            writer.WriteStartElement("upDownViewTime");
            // decimal.ToString here uses the current culture, the same culture the loader's
            // decimal.Parse uses.
            writer.WriteAttributeString("time", realiveHistory.optionInfo.upDownViewTime.ToString());
            writer.WriteEndElement();

            writer.WriteEndElement();

            // 実況媒体
            writer.WriteStartElement("liveMediaOption");

            // 媒体ごとのオプション

            if (realiveHistory.realiveInfo.liveMedia.media == LiveMediaEnum.live2ch)
            {
                // media2ch is written only for 2ch entries and twitterOption only for twitter. A
                // niconico entry writes neither, so on reload its media options stay as cloned
                // from the global ones.
                writer.WriteStartElement("media2ch");

                // The option slot comes from the item's board type, which is the same rule the
                // loader uses when it fills media2ch.
                Option2ch option = null;
                switch (item.liveMedia.boardType)
                {
                    case Board2chType.net:
                        option = realiveHistory.optionInfo.option2chnet;
                        break;
                    case Board2chType.open:
                        option = realiveHistory.optionInfo.optionOpen2ch;
                        break;
                    case Board2chType.sc:
                        option = realiveHistory.optionInfo.option2chsc;
                        break;
                }

                writer.WriteAttributeString("nextRes", option.nextListViewPos.ToString());
                writer.WriteAttributeString("interval", option.TimeLineInterval.ToString());
                writer.WriteAttributeString("range", option.TimeLineRange.ToString());

                // When the mode is none, no attribute is written. The loader reads a missing
                // attribute back as none.
                switch (option.autoThreadSelectMode)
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
            else if (realiveHistory.realiveInfo.liveMedia.media == LiveMediaEnum.twitter)
            {
                writer.WriteStartElement("twitterOption");
                writer.WriteAttributeString("interval",
                    realiveHistory.optionInfo.twitter.TimeLineInterval.ToString());
                writer.WriteAttributeString("range",
                    realiveHistory.optionInfo.twitter.TimeLineRange.ToString());

                writer.WriteEndElement();
            }
            else if (realiveHistory.realiveInfo.liveMedia.media == LiveMediaEnum.liveNico)
            {
            }

            // asciiArtView is written for every media type.
            writer.WriteStartElement("asciiArtView");
            writer.WriteAttributeString("sethidden",
                realiveHistory.optionInfo.realive.NotVisibleAAFlag.ToString());
            writer.WriteAttributeString("AAChar",
                realiveHistory.optionInfo.realive.AAChars);
            writer.WriteAttributeString("AACount",
                realiveHistory.optionInfo.realive.LeastAACharCount.ToString());
            writer.WriteEndElement();

            writer.WriteEndElement();

            // NGリスト
            if (realiveHistory.ngList.Count > 0)
            {
                // NGList is left out when the list is empty, and on reload the history then keeps
                // the list it was created with.
                writer.WriteStartElement("NGList");
                foreach (NGInfo ngInfo in realiveHistory.ngList)
                {
                    // Each NGInfo carries type, text and regexp, and the loader requires all
                    // three.
                    writer.WriteStartElement("NGInfo");
                    switch (ngInfo.ngType)
                    {
                        case NGInfoType.id:
                            writer.WriteAttributeString("type", "id");
                            break;
                        case NGInfoType.comment:
                            writer.WriteAttributeString("type", "comment");
                            break;
                    }
                    writer.WriteAttributeString("text", ngInfo.text);
                    writer.WriteAttributeString("regexp", ngInfo.isRegExp.ToString());
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }

            // グラフフォーム
            if (realiveHistory.isGraphOption)
            {
                // graphViewOption is written only for histories flagged isGraphOption, and the
                // loader sets that flag when it reads this element, so the flag survives a save
                // and reload.
                writer.WriteStartElement("graphViewOption");

                // Position and size are written only when both width and height are positive.
                // Otherwise the loader keeps the global graph values.
                if (realiveHistory.optionInfo.graphViewOption.width > 0 &&
                    realiveHistory.optionInfo.graphViewOption.height > 0)
                {
                    writer.WriteAttributeString(
                        "left", realiveHistory.optionInfo.graphViewOption.left.ToString());

                    writer.WriteAttributeString(
                        "top", realiveHistory.optionInfo.graphViewOption.top.ToString());

                    writer.WriteAttributeString(
                        "width", realiveHistory.optionInfo.graphViewOption.width.ToString());

                    writer.WriteAttributeString(
                        "height", realiveHistory.optionInfo.graphViewOption.height.ToString());
                }

                // コメントグラフ色
                writer.WriteStartElement("commentGraph");
                writer.WriteAttributeString("color",
                    realiveHistory.optionInfo.graphViewOption.commentGraphColor);
                writer.WriteEndElement();

                // コメント増分グラフ
                writer.WriteStartElement("timeLineGraph");
                writer.WriteAttributeString("view",
                    realiveHistory.optionInfo.graphViewOption.isTimeLine.ToString());

                writer.WriteAttributeString("color",
                    realiveHistory.optionInfo.graphViewOption.timeLineColor);
                writer.WriteEndElement();

                // 累計グラフ
                writer.WriteStartElement("sumGraph");
                writer.WriteAttributeString("view",
                    realiveHistory.optionInfo.graphViewOption.isSumGraph.ToString());

                writer.WriteAttributeString("color",
                    realiveHistory.optionInfo.graphViewOption.sumGraphColor);
                writer.WriteEndElement();

                // 実況グラフオプション
                writer.WriteStartElement("liveGraphOption");

                switch (realiveHistory.optionInfo.graphViewOption.chartViewMode)
                {
                    case LiveChartViewEnum.realtime:
                        writer.WriteAttributeString("mode", "realtime");
                        break;
                    case LiveChartViewEnum.allview:
                        writer.WriteAttributeString("mode", "all");
                        break;
                }
                // On reload, range must lie between 1 and 60 and interval between 1 and 60, or
                // loading stops.
                writer.WriteAttributeString("range", realiveHistory.optionInfo.graphViewOption.liveGraphViewRange.ToString());
                writer.WriteAttributeString("interval", realiveHistory.optionInfo.graphViewOption.graphViewInterval.ToString());

                writer.WriteEndElement();
                writer.WriteEndElement();
            }

            // This closes optionInfo. live and filelist follow it as siblings under history.
            writer.WriteEndElement();

            // 配信日時
            writer.WriteStartElement("live");
            // start and end are always written, and the loader requires both of them.
            writer.WriteAttributeString("start", realiveHistory.startDate.ToString("yyyy/MM/dd HH:mm:ss"));
            writer.WriteAttributeString("end", realiveHistory.endDate.ToString("yyyy/MM/dd HH:mm:ss"));
            writer.WriteEndElement();

            // ファイルリスト
            writer.WriteStartElement("filelist");
            // The count attribute is written but never read by the loader.
            writer.WriteAttributeString("count", realiveHistory.fileList.Count.ToString());

            // Only the three listed media get a filetype attribute; for any other media the
            // attribute is left out and fileType is not changed.
            if (realiveHistory.realiveInfo.liveMedia.media == LiveMediaEnum.live2ch)
            {
                // A missing filetype gets the default for its media here. This stores the default
                // on the history and matches the defaults used on load.
                if (realiveHistory.fileType == null)
                {
                    realiveHistory.fileType = "dat";
                }
                writer.WriteAttributeString("filetype", realiveHistory.fileType);
            }
            else if (realiveHistory.realiveInfo.liveMedia.media == LiveMediaEnum.twitter)
            {
                if (realiveHistory.fileType == null)
                {
                    realiveHistory.fileType = "xml";
                }
                writer.WriteAttributeString("filetype", realiveHistory.fileType);
            }
            else if (realiveHistory.realiveInfo.liveMedia.media == LiveMediaEnum.liveNico)
            {
                if (realiveHistory.fileType == null)
                {
                    realiveHistory.fileType = "xml";
                }
                writer.WriteAttributeString("filetype", realiveHistory.fileType);
            }

            // ファイル一覧
            int i = 1;
            // Files are written in list order, which the loader keeps when the indexes run in
            // order.
            foreach (String fileName in realiveHistory.fileList)
            {
                writer.WriteStartElement("file");
                // Indexes start at 1 and rise by one per file, which on reload makes every file go
                // through the append path.
                writer.WriteAttributeString("index", i.ToString());
                writer.WriteAttributeString("name", fileName);
                writer.WriteEndElement();
                i++;
            }
            writer.WriteEndElement();

            writer.WriteEndElement();
        }

        /// <summary>
        /// 実況情報を再生成する
        /// </summary>
        /// <param name="realiveHistory">実況情報</param>
        public void recreate(RealiveHistory realiveHistory)
        {
            string saveFolderPath;
            // 再作成
            switch (realiveHistory.dataType)
            {
                case RealiveDataType.category:

                    // A category is handled by recreating each child in turn, depth first, so
                    // every history below it gets a new id and folder.
                    foreach (RealiveHistory rInfo in realiveHistory.childs)
                    {
                        recreate(rInfo);
                    }

                    break;
                case RealiveDataType.realive:

                    // リアリブID再生成
                    createRealiveId(realiveHistory);

                    // コメント保存先取得
                    saveFolderPath = this.optionInfo.realive.LiveCommentPath + @"\" + realiveHistory.historyId;

                    // The copy folder is named after the new history id and placed under the
                    // shared LiveCommentPath; it is created when missing.
                    DirectoryInfo folder = new DirectoryInfo(saveFolderPath);
                    if (!folder.Exists)
                    {
                        folder.Create();
                    }

                    // Each existing file is copied into the new folder and its list entry changes
                    // to the copy. An entry is removed when the source file is gone or a file with
                    // the same name already exists in the target folder. When an entry is removed,
                    // i is stepped back so the next entry is not skipped.
                    for (int i = 0; i < realiveHistory.fileList.Count; i++)
                    {
                        String fileName = realiveHistory.fileList[i];

                        if (File.Exists(fileName))
                        {
                            // ファイル名だけ抽出する
                            String newFileName = Path.GetFileName(fileName);
                            // Only the file name is kept, so two source files with the same name
                            // in different folders cannot both be copied: the second finds the
                            // first copy already there and is removed from the list.
                            String newFilePath = saveFolderPath + @"\" + newFileName;

                            // 再コピー
                            if (!File.Exists(newFilePath))
                            {
                                File.Copy(fileName,
                                    newFilePath);

                                // The list entry now points at the copy. File.Copy leaves the
                                // source file where it was.
                                realiveHistory.fileList[i] = newFilePath;
                            }
                            else
                            {
                                realiveHistory.fileList.RemoveAt(i);
                                i--;
                            }
                        }
                        else
                        {
                            realiveHistory.fileList.RemoveAt(i);
                            // Example: for [a, gone, c] with gone missing, i = 1 removes it, i
                            // steps back to 0, and the loop's increment brings it to 1, where c
                            // now sits.
                            i--;
                        }
                    }

                    // 配置元ファイル情報ファイルの再設定
                    realiveHistory.setHistoryFileName(this.optionInfo);

                    // 保存
                    realiveHistory.saveToFile();

                    // 再設定済みフラグ
                    realiveHistory.isLoad = true;
                    break;
            }
        }

        /// <summary>
        /// リスト項目を一つ上げる
        /// </summary>
        /// <param name="realiveHistory">第１位置の履歴情報</param>
        /// <param name="targetHistory">第２位置の履歴情報</param>
        public void upItem(RealiveHistory realiveHistory,
            RealiveHistory targetHistory)
        {
            // 置き換え
            int nIndex = historyList.IndexOf(realiveHistory);

            // The first item cannot move up. The item is removed and then inserted at the target's
            // old index. For example, moving index 3 up with a target at 2 puts it at 2, and the
            // target moves to 3.
            if (nIndex == 0) return;

            // Only root entries move, and both items are looked up in historyList, not among
            // category children.
            int nTargetIndex = historyList.IndexOf(targetHistory);

            historyList.Remove(realiveHistory);
            historyList.Insert(nTargetIndex, realiveHistory);

            // The menu is changed only when a top menu exists and the moved item has a menu item;
            // otherwise only the list order changes.
            if (topMenuItem != null &&
                realiveHistory.menuItem != null)
            {
                // リストメニューの置き換え
                nIndex = topMenuItem.DropDownItems.IndexOf(
                    targetHistory.menuItem);

                // Menu positions are taken from the menu itself, so extra menu entries do not
                // shift the result, and the item lands just before the target's menu item.
                topMenuItem.DropDownItems.Remove(realiveHistory.menuItem);
                topMenuItem.DropDownItems.Insert(nIndex,
                    realiveHistory.menuItem);
            }
        }
        /// <summary>
        /// リスト項目を一つ下げる
        /// </summary>
        /// <param name="realiveHistory">第１位置の履歴情報</param>
        /// <param name="targetHistory">第２位置の履歴情報</param>
        public void downItem(RealiveHistory realiveHistory, RealiveHistory targetHistory)
        {
            // 置き換え
            int nIndex = historyList.IndexOf(realiveHistory);
            // The last item cannot move down. After the item is removed, the target's old index is
            // one place higher, so inserting there puts the item after the target. For example,
            // moving index 2 down with a target at 3 removes it, and the target moves to 2.
            // Inserting at 3 puts the item after the target.
            if (nIndex == historyList.Count - 1) return;

            // The target index is read before the removal, which is what makes the insert land
            // just after the target.
            int nTargetIndex = historyList.IndexOf(targetHistory);

            historyList.Remove(realiveHistory);
            historyList.Insert(nTargetIndex, realiveHistory);

            if (topMenuItem != null &&
                realiveHistory.menuItem != null)
            {
                // リストメニューの置き換え
                nIndex = topMenuItem.DropDownItems.IndexOf(
                    targetHistory.menuItem);

                // When the item sits before the target in the menu, removing it moves the target
                // back one place, so inserting at the target's old index puts the item just after
                // it.
                topMenuItem.DropDownItems.Remove(realiveHistory.menuItem);
                topMenuItem.DropDownItems.Insert(nIndex,
                    realiveHistory.menuItem);
            }
        }

        /// <summary>
        /// 実況カテゴリーを履歴カテゴリーへと変換する
        /// </summary>
        /// <param name="categoryInfo">実況カテゴリー</param>
        /// <returns>履歴カテゴリー</returns>
        public RealiveHistory convertCategory(RealiveInfo categoryInfo)
        {
            // Returns the history category that matches categoryInfo, creating any missing
            // category along the chain from the root downward.
            RealiveHistory rHistory=null;
            RealiveHistory rHistoryTarget=null;

            // カテゴリーが存在するかどうか
            if (categoryInfo.category != null)
            {
                // 親があれば親のカテゴリーからたどって登録していく
                rHistory = convertCategory(categoryInfo.category);

                // 存在チェック
                foreach (RealiveHistory rh in rHistory.childs)
                {
                    // The parent chain is resolved first by recursion, and then only the parent's
                    // direct children are searched. Example: for a chain A then B, the call for B
                    // finds or creates root A, then looks for B among A's children.
                    if (rh.dataType == RealiveDataType.category)
                    {
                        if (rh.categoryName.Equals(categoryInfo.categoryName))
                        {
                            rHistoryTarget = rh;
                            break;
                        }
                    }
                }
                // まだなければ設定
                if (rHistoryTarget == null)
                {
                    // The parent RealiveHistory creates the child here; this list's own
                    // addCategory is used only at the root.
                    rHistoryTarget = rHistory.addCategory(categoryInfo.categoryName);
                    // A new category has no menu entry yet, so the menu can be built for it later.
                    rHistoryTarget.menuItem = null;
                }
            }
            else
            {
                // 存在チェック
                foreach (RealiveHistory rh in this.historyList)
                {
                    // Root categories are matched by exact, case-sensitive name, and the first
                    // match wins.
                    if (rh.dataType == RealiveDataType.category)
                    {
                        if (rh.categoryName.Equals(categoryInfo.categoryName))
                        {
                            rHistoryTarget = rh;
                            break;
                        }
                    }
                }
                // まだなければ設定
                if (rHistoryTarget == null)
                {
                    rHistoryTarget = this.addCategory(categoryInfo.categoryName);
                    rHistoryTarget.menuItem = null;
                }
            }

            // At the root a missing category is always created, so a root-level result is never
            // null.
            return rHistoryTarget;
        }

        /// <summary>
        /// 指定された履歴情報を取得する
        /// </summary>
        /// <param name="historyId">履歴ID</param>
        /// <remarks>再帰要素</remarks>
        /// <returns>IDが一致した履歴情報</returns>
        public RealiveHistory getHistory(string historyId)
        {
            RealiveHistory rHistory = null;

            // The search goes depth first in list order and returns the first match. It returns
            // null when no history has this id.
            foreach (RealiveHistory history in historyList)
            {
                if (history.dataType == RealiveDataType.category)
                {
                    // Each category searches its own subtree through RealiveHistory.getHistory,
                    // and a hit there ends the search.
                    rHistory = history.getHistory(historyId);
                    if (rHistory != null)
                    {
                        break;
                    }
                }
                else if(history.dataType == RealiveDataType.realive)
                {
                    // Ordinal match on historyId. Unlike the indexer, this search also finds
                    // histories inside categories.
                    if (history.historyId.Equals(historyId))
                    {
                        rHistory = history;
                        break;
                    }
                }
            }
            return rHistory;
        }
    }
}
