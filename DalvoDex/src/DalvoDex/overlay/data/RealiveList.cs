/*
 * Keeps the in-memory tree of entries and categories and moves it to and from one XML file in the
 * startup folder. LoadFromFile streams that file with XmlTextReader and checks each element's
 * nesting through checkElement. It fills one entry at a time from its child elements, and attaches
 * entries and categories to the tree only when their end tag, or a category's self-closing tag, is
 * reached. IDs that are missing or clash in files older than version 2.0 are generated afterwards
 * through makeId. SaveToFile hands FileSave to FileUtils, and FileSave, saveCategory and
 * saveRealive write the same element and attribute names back, so reader and writer must change
 * together. The remaining methods walk the tree, recursing into categories, to generate unique
 * IDs, remove entries, resolve history categories and find or reset linked entries.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Xml;
using System.IO;

using Quarivex.lib;
using Quarivex.lib.lib2ch;
using DalvoDex.overlay.utils;
using DalvoDex.overlay.NicoLiveAPI;
using DalvoDex.overlay.data;

namespace DalvoDex.overlay.data
{
    /// <summary>
    /// 実況対象リスト管理クラス
    /// </summary>
    public class RealiveList
    {
        /// <summary>実況ファイル</summary>
        private const string realive_file = "dalvodex_overlay.xml";

        /// <summary>
        /// These strings are the attribute values used in the file. LoadFromFile and saveRealive
        /// must use the same values, or saved entries will fail to load.
        /// </summary>
        public const string posmode_each = "each";
        /// <summary>
        /// Together with posmode_each above, these five values are the positionmode attribute of
        /// overlay. Each is paired with one PositionMode member, read in LoadFromFile and written
        /// in saveRealive.
        /// </summary>
        public const string posmode_bothleft = "bothleft";
        public const string posmode_bothright = "bothright";
        public const string posmode_topfixed = "topfixed";
        public const string posmode_bottomfixed = "bottomfixed";
        /// <summary>
        /// These are the type attribute of livemedia: 2ch, twitter and nicojk map to live2ch,
        /// twitter and liveNico. mediatype_twitter is also used as the twitter child element name
        /// when saving, because the two strings match.
        /// </summary>
        public const string mediatype_2ch = "2ch";
        public const string mediatype_twitter = "twitter";
        public const string mediatype_nicojk = "nicojk";
        /// <summary>
        /// These are the type attribute of niconico and pick the channel class created on load.
        /// Radio is the only type that also carries a radikoId attribute.
        /// </summary>
        public const string nico_channeltype_tv = "tv";
        public const string nico_channeltype_radio = "radio";
        public const string nico_channeltype_bs = "bs";
        /// <summary>
        /// These are the type attribute of dalvodex. An absent attribute reads as normal, and
        /// melnelin additionally requires a tcnoteid attribute.
        /// </summary>
        public const string realivetype_normal = "normal";
        public const string realivetype_melnelin = "melnelin";
        /// <summary>
        /// These are the runMode attribute of dalvodex. Any other value fails the load with
        /// Code025, while an absent attribute is accepted.
        /// </summary>
        public const string runmode_normal = "normal";
        public const string runmode_silent = "silent";

        /// <summary>実況対象リスト</summary>
        public List<RealiveInfo> realiveList { get; private set; }

        /// <summary>指定した番号の実況情報</summary>
        /// <param name="nIndex">番号</param>
        /// <returns>実況情報</returns>
        public RealiveInfo this[int nIndex]
        {
            // Indexing reaches only top-level items, categories included. Entries nested inside
            // categories are not addressable through this indexer.
            get { return realiveList[nIndex]; }
            set { realiveList[nIndex] = value; }
        }

        /// <summary>世代管理情報</summary>
        public RealiveHistoryList historyList { get; set; }

        /// <summary>リストの要素数</summary>
        public int Count
        {
            // Only top-level items are counted, so a category holding many entries adds one to
            // this count.
            get { return realiveList.Count; }
        }

        /// <summary>ファイル バージョン</summary>
        public decimal FileVersion { get; set; }

        /// <summary>ファイル バージョン</summary>
        public const string file_version_str = "4.1";

        /// <summary>ファイル バージョン</summary>
        public decimal file_version_1 = 1.0M;

        /// <summary>ファイル バージョン</summary>
        public decimal file_version_2 = 2.0M;

        /// <summary>ファイル バージョン</summary>
        public decimal file_version_3 = 3.0M;

        /// <summary>ファイル バージョン</summary>
        public decimal file_version_3_5 = 3.5M;

        /// <summary>ファイル バージョン</summary>
        public decimal file_version_4 = 4.0M;

        /// <summary>ファイル バージョン</summary>
        public decimal file_version_4_1 = 4.1M;

        /// <summary>ファイル バージョン</summary>
        public decimal file_version = 4.1M;

        /// <summary>コンストラクタ</summary>
        public RealiveList()
        {
            // historyList is left null here, and nothing in this class assigns it.
            realiveList = new List<RealiveInfo>();
        }

        /// <summary>実況リストに実況情報を追加する</summary>
        /// <param name="realiveInfo">実況情報</param>
        public void Add(RealiveInfo realiveInfo)
        {
            // Add always assigns a newly generated Id, replacing any Id the entry already had.
            createRealiveId(realiveInfo);
            // The entry is appended at the top level, and its category link is not changed here.
            realiveList.Add(realiveInfo);
        }

        /// <summary>実況リストから実況情報を削除する</summary>
        /// <param name="realiveInfo">実況情報</param>
        public void remove(RealiveInfo realiveInfo)
        {
            // An entry inside a category is removed from its parent's childs, not from
            // realiveList. A category left empty by this is removed in turn, and this repeats up
            // through the parents, so no empty category remains.
            if (realiveInfo.category != null)
            {
                RealiveInfo category = realiveInfo.category;
                // The entry's own category link is left set after it leaves its parent's childs.
                category.childs.Remove(realiveInfo);
                // For example, removing the only entry of category B inside A empties B, so B is
                // removed from A. If A held only B, A is then removed from realiveList.
                if (category.childs.Count == 0)
                {
                    // 空になったカテゴリは削除
                    remove(category);
                }
            }
            else
            {
                // Only top-level entries live directly in realiveList.
                realiveList.Remove(realiveInfo);
            }
        }

        /// <summary>実況情報のIDを生成する</summary>
        /// <param name="realiveInfo">実況情報</param>
        public void makeId(RealiveInfo realiveInfo)
        {
            // This runs the same generation as Add but does not insert the entry. LoadFromFile
            // calls it after reading, once every entry is in the tree, to replace missing or
            // clashing IDs.
            createRealiveId(realiveInfo);
        }

        /// <summary>実況情報のIDを生成する</summary>
        /// <param name="realiveInfo">実況情報</param>
        private void createRealiveId(RealiveInfo realiveInfo)
        {
            // An ID is generated again and again until it clashes with none of the existing
            // entries checked below. The loop ends only when RealiveUtils.createRealiveId yields a
            // value not already taken.
            bool bFlag = false;
            // The empty start value is always replaced before it is stored, because bFlag starts
            // false and the loop body therefore runs at least once.
            string stRealiveId = "";
            while (bFlag == false)
            {
                stRealiveId = RealiveUtils.createRealiveId(realiveInfo.RealiveName);
                // Each candidate is assumed free until a clash is found. The first clash flips the
                // flag back, ends the scan early and draws a new candidate on the next pass.
                bFlag = true;
                foreach (RealiveInfo item in realiveList)
                {
                    switch (realiveInfo.dataType)
                    {
                        case RealiveDataType.category:
                            {
                                if (isIdDuplicateCheck(item, stRealiveId) == true)
                                {
                                    // ID重複あり
                                    bFlag = false;
                                }
                            } break;
                        case RealiveDataType.realive:
                            {
                                if (stRealiveId.Equals(item.Id) == true)
                                {
                                    // ID重複あり
                                    bFlag = false;
                                }
                            } break;
                    }

                    if (bFlag == false)
                    {
                        break;
                    }
                }
            }

            // Only the accepted candidate is stored, so any Id the entry held before is
            // overwritten.
            realiveInfo.Id = stRealiveId;
        }

        /// <summary>IDの重複チェックを行う</summary>
        /// <param name="id">ID</param>
        /// <returns>重複の有無</returns>
        private bool isIdDuplicateCheck(string id)
        {
            // Searches the whole tree. Top-level entries are compared directly, and each category
            // is searched through the overload below. The first match stops the scan and returns
            // true; an empty list returns false.
            bool bFlag = false;

            // ID重複チェック
            foreach (RealiveInfo item in realiveList)
            {
                switch (item.dataType)
                {
                    case RealiveDataType.category:
                        {
                            if (isIdDuplicateCheck(item, id) == true)
                            {
                                // ID重複あり
                                bFlag = true;
                            }
                        } break;
                    case RealiveDataType.realive:
                        {
                            if (id.Equals(item.Id) == true)
                            {
                                // ID重複あり
                                bFlag = true;
                            }
                        } break;
                }

                if (bFlag == true)
                {
                    break;
                }
            }

            return bFlag;
        }

        /// <summary>カテゴリ内のIDの重複チェックを行う</summary>
        /// <param name="category">カテゴリ情報</param>
        /// <param name="id">ID</param>
        /// <returns>重複の有無</returns>
        private bool isIdDuplicateCheck(RealiveInfo category, string id)
        {
            // Works like the list-wide check but over one category's children. It calls itself for
            // each nested category, so the recursion depth equals the nesting depth of categories.
            // A category with no children returns false.
            bool bFlag = false;

            // ID重複チェック
            foreach (RealiveInfo item in category.childs)
            {
                switch (item.dataType)
                {
                    case RealiveDataType.category:
                        {
                            if (isIdDuplicateCheck(item, id) == true)
                            {
                                // ID重複あり
                                bFlag = true;
                            }
                        } break;
                    case RealiveDataType.realive:
                        {
                            if (id.Equals(item.Id) == true)
                            {
                                // ID重複あり
                                bFlag = true;
                            }
                        } break;
                }

                if (bFlag == true)
                {
                    break;
                }
            }

            return bFlag;
        }

        /// <summary>実況リストをファイルから読み込む</summary>
        public void LoadFromFile()
        {
            // stValue is reused for every attribute read in turn, so each branch reads its
            // attribute immediately before using it.
            string stValue;
            // bFlagLiveMedia and bFlagLayout record whether a livemedia or an overlay element is
            // currently open. This lets their child elements check that they sit inside the right
            // parent.
            bool bFlagLiveMedia = false;
            bool bFlagLayout = false;

            string stVersion;
            // realiveInfo is the dalvodex entry being filled in. It is set at each dalvodex start
            // tag and cleared at its end tag, and most child branches fail with their own code
            // when it is null.
            RealiveInfo realiveInfo = null;
            // categoryInfo is only a scratch reference to the category just opened or just closed.
            // The categoryList stack below holds the actual nesting.
            RealiveInfo categoryInfo = null;

            // Carries the board type from a livemedia element to the live2ch element inside it.
            // net is the value used until a boardtype has been read.
            Board2chType board2chType = Board2chType.net;

            // Error state from an earlier operation is cleared first. This method reports its own
            // problems by throwing exceptions.
            ErrorInfo.Instance.ClearError();
            // Declared outside the try block so that finally can close whatever was opened. It
            // stays null on the early return for a missing file.
            XmlTextReader reader = null;

            // Element depth counter. It is zero before the root and one while the reader is on
            // dalvodexlist.
            int nCount = 0;

            // categoryList works as a stack of the categories that are open but not yet closed.
            // Its last element is the parent of whatever is read next. A category is attached to
            // its parent, or to realiveList, only when it closes.
            List<RealiveInfo> categoryList = new List<RealiveInfo>();

            // Holds entries whose id was missing or clashing in a file older than version 2.0.
            // They receive new IDs only once the whole file is in the tree.
            List<RealiveInfo> idChangeRealiveInfoList = new List<RealiveInfo>();

            try
            {
                // This is the same path SaveToFile writes to: the startup folder plus the fixed
                // file name.
                string pathString = TenUtils.getStartupPath() + @"\" + realive_file;
                // On first start there is no file yet. The list is left empty and no error is
                // raised.
                if (File.Exists(pathString) == false)
                {
                    // 初回起動確認
                    return;
                }

                reader = new XmlTextReader(pathString);
                // With no resolver set, no external DTD or entity referenced by the file is
                // fetched while reading.
                reader.XmlResolver = null;
                // This first Read consumes the XML declaration that FileSave always writes, so the
                // loop starts at the root element. The depth count assumes the declaration is
                // present.
                reader.Read();
                // Only element starts and element ends are handled. Text, whitespace, comments and
                // other node types pass through with no effect.
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        nCount++;

                        // nCount tracks the depth of the element being read: it is raised for
                        // every start tag and lowered for every end tag, and also at once for an
                        // empty element, because an empty element gets no EndElement. checkElement
                        // relies on this value matching the real nesting.
                        if (checkElement(reader, nCount, categoryList.Count) == false)
                        {
                            // Throwing here leaves through finally, which closes the reader.
                            // Entries already attached to realiveList stay there, and the ID
                            // generation after the loop does not run.
                            throw new Exception("実況ファイル不正(Code001)");
                        }

                        // The root carries the format version. That version decides below how
                        // strictly ids are checked and whether boardtype is read.
                        if (reader.LocalName.Equals("dalvodexlist"))
                        {
                            stVersion = reader.GetAttribute("version");
                            if (stVersion != null && stVersion.Length > 0)
                            {
                                // The invariant culture keeps the dot as the decimal separator, so
                                // "4.1" reads as 4.1M under any system locale. Text it cannot
                                // parse throws decimal.Parse's own exception, not a Code error.
                                FileVersion = decimal.Parse(stVersion, System.Globalization.CultureInfo.InvariantCulture);

                                // Files written by a newer format than file_version are refused
                                // instead of being partly read.
                                if (FileVersion > file_version)
                                {
                                    // ファイルバージョンがサポートしていない実況ファイル
                                    throw new Exception("未サポート実況ファイル");
                                }
                            }
                            else
                            {
                                // A root element with no version attribute is treated as version
                                // 2.0. This means a missing id or a duplicate id is an error for
                                // such a file, not something to repair.
                                FileVersion = file_version_2;
                            }
                        }
                        else if (reader.LocalName.Equals("category") == true)
                        {
                            // A category needs a name that is not blank after trimming. The
                            // untrimmed value is what gets stored.
                            stValue = reader.GetAttribute("name");
                            if (stValue == null || stValue.Trim().Length == 0)
                            {
                                throw new Exception("実況ファイル不正(Code011)");
                            }

                            categoryInfo = new RealiveInfo(stValue);
                            if (categoryList.Count > 0)
                            {
                                // This only links the child back to its parent. The parent's
                                // childs list receives the category when its end tag, or its
                                // empty-element close, is reached.
                                categoryInfo.category = categoryList[categoryList.Count - 1];
                            }
                            // The category is pushed after checkElement ran, so the check of its
                            // own start tag did not yet count it in categoryList.Count.
                            categoryList.Add(categoryInfo);
                        }
                        else if (reader.LocalName.Equals("dalvodex") == true)
                        {
                            // A fresh entry is created for each dalvodex start tag. The previous
                            // entry was already attached, or dropped, at its end tag.
                            realiveInfo = new RealiveInfo();
                            stValue = reader.GetAttribute("id");
                            if (stValue == null || stValue.Trim().Length == 0)
                            {
                                // From version 2 on, every dalvodex must carry its own id. Only
                                // older files get one generated after loading.
                                if (FileVersion >= file_version_2)
                                {
                                    // バージョン2以降はエラー
                                    throw new Exception("実況ファイル不正(Code021)");
                                }

                                // ID補間対象登録
                                idChangeRealiveInfoList.Add(realiveInfo);
                            }
                            else if (isIdDuplicateCheck(stValue) == true)
                            {
                                if (FileVersion >= file_version_2)
                                {
                                    // バージョン2以降はエラー
                                    throw new Exception("実況ファイル不正(Code022)");
                                }

                                // ID補間対象登録
                                idChangeRealiveInfoList.Add(realiveInfo);
                            }

                            // The raw value is stored even when it is missing or clashing. For
                            // those entries makeId replaces it after the load.
                            realiveInfo.Id = stValue;

                            // name is not validated and is null when the attribute is absent.
                            stValue = reader.GetAttribute("name");
                            realiveInfo.RealiveName = stValue;

                            // The child-to-parent link is set now, while the parent's childs list
                            // receives the entry only at the dalvodex end tag.
                            if (categoryList.Count > 0)
                            {
                                realiveInfo.category = categoryList[categoryList.Count - 1];
                            }

                            // An absent type means normal. Any value other than normal or melnelin
                            // fails with Code023.
                            stValue = reader.GetAttribute("type");
                            if (stValue != null)
                            {
                                if (realivetype_normal.Equals(stValue))
                                {
                                    realiveInfo.realiveType = RealiveType.normal;
                                }
                                else if (realivetype_melnelin.Equals(stValue))
                                {
                                    realiveInfo.realiveType = RealiveType.melnelin;
                                }
                                else
                                {
                                    throw new Exception("実況ファイル不正(Code023)");
                                }
                            }
                            else
                            {
                                realiveInfo.realiveType = RealiveType.normal;
                            }

                            // A melnelin entry must name its linked MelneLin list. A normal entry
                            // ignores any tcnoteid attribute.
                            if (realiveInfo.realiveType == RealiveType.melnelin)
                            {
                                stValue = reader.GetAttribute("tcnoteid");
                                if (stValue == null)
                                {
                                    throw new Exception("実況ファイル不正(Code024)");
                                }
                                // Any string, even an empty one, is accepted as the linked id;
                                // only its absence is an error.
                                realiveInfo.melneLinId = stValue;
                            }

                            // If runMode is absent, realiveRunMode keeps its initial value.
                            stValue = reader.GetAttribute("runMode");
                            if (stValue != null)
                            {
                                if (runmode_normal.Equals(stValue))
                                {
                                    realiveInfo.realiveRunMode = RealiveRunMode.normal;
                                }
                                else if (runmode_silent.Equals(stValue))
                                {
                                    realiveInfo.realiveRunMode = RealiveRunMode.silent;
                                }
                                else
                                {
                                    throw new Exception("実況ファイル不正(Code025)");
                                }
                            }
                        }
                        else if (reader.LocalName.Equals("realive") == true)
                        {
                            // Schedule parsing is delegated to a static method. It takes the
                            // reader positioned on this element and the current entry, and checks
                            // the entry for null itself.
                            loadRealiveElement(reader, realiveInfo);
                        }
                        else if (reader.LocalName.Equals("application") == true)
                        {
                            if (realiveInfo == null)
                            {
                                throw new Exception("実況ファイル不正(Code041)");
                            }

                            // filename and args are stored as read and are null when absent; this
                            // branch only checks that a dalvodex is open.
                            stValue = reader.GetAttribute("filename");
                            realiveInfo.appInfo.AppPath = stValue;

                            stValue = reader.GetAttribute("args");
                            realiveInfo.appInfo.Args = stValue;
                        }
                        else if (reader.LocalName.Equals("overlay") == true)
                        {
                            if (realiveInfo == null)
                            {
                                throw new Exception("実況ファイル不正(Code051)");
                            }
                            // If the positionmode value is not recognised, or is missing,
                            // positionMode keeps whatever value appInfo already had. No error is
                            // raised.
                            stValue = reader.GetAttribute("positionmode");
                            // 実況対象のプレイヤーウィンドウに合わせる場合（各プレイヤー ウィンドウに合わせる）
                            if (posmode_each.Equals(stValue))
                            {
                                realiveInfo.appInfo.positionMode = PositionMode.targetLeftTopRightBottom;
                            }
                            // 実況対象の左上プレイヤー ウィンドウに合わせる場合（両側左上合わせ）
                            else if (posmode_bothleft.Equals(stValue))
                            {
                                realiveInfo.appInfo.positionMode = PositionMode.targetBothLeftTop;
                            }
                            // 実況対象の右下プレイヤー ウィンドウに合わせる場合（両側右下合わせ）
                            else if (posmode_bothright.Equals(stValue))
                            {
                                realiveInfo.appInfo.positionMode = PositionMode.targetBothRightBottom;
                            }
                            // 上固定合わせの場合
                            else if (posmode_topfixed.Equals(stValue))
                            {
                                realiveInfo.appInfo.positionMode = PositionMode.targetTopFixed;
                            }
                            // 下固定合わせの場合
                            else if (posmode_bottomfixed.Equals(stValue))
                            {
                                realiveInfo.appInfo.positionMode = PositionMode.targetBottomFixed;
                            }

                            // The flag is set even when positionmode was unknown or absent, so
                            // diff is still accepted inside such an overlay.
                            bFlagLayout = true;
                        }
                        else if (reader.LocalName.Equals("diff"))
                        {
                            if (realiveInfo == null)
                            {
                                throw new Exception("実況ファイル不正(Code061)");
                            }
                            // diff is valid only inside overlay. bFlagLayout is set when overlay
                            // starts and cleared at its end tag.
                            if (bFlagLayout == false)
                            {
                                throw new Exception("実況ファイル不正(Code062)");
                            }
                            // int.Parse also throws for a missing attribute, so an absent value
                            // and non-numeric text both give Code063. The same holds for top,
                            // right and bottom below.
                            stValue = reader.GetAttribute("left");
                            try
                            {
                                realiveInfo.appInfo.diffLeft = int.Parse(stValue);
                            }
                            catch (Exception)
                            {
                                throw new Exception("実況ファイル不正(Code063)");
                            }

                            stValue = reader.GetAttribute("top");
                            try
                            {
                                realiveInfo.appInfo.diffTop = int.Parse(stValue);
                            }
                            catch (Exception)
                            {
                                throw new Exception("実況ファイル不正(Code064)");
                            }

                            stValue = reader.GetAttribute("right");
                            try
                            {
                                realiveInfo.appInfo.diffRight = int.Parse(stValue);
                            }
                            catch (Exception)
                            {
                                throw new Exception("実況ファイル不正(Code065)");
                            }

                            stValue = reader.GetAttribute("bottom");
                            try
                            {
                                realiveInfo.appInfo.diffBottom = int.Parse(stValue);
                            }
                            catch (Exception)
                            {
                                throw new Exception("実況ファイル不正(Code066)");
                            }
                        }
                        else if (reader.LocalName.Equals("livemedia"))
                        {
                            if (realiveInfo == null)
                            {
                                throw new Exception("実況ファイル不正(Code071)");
                            }
                            // The type attribute selects the media kind. Each branch stores only
                            // the kind, and the details come from the child element that follows.
                            stValue = reader.GetAttribute("type");
                            // 2ch
                            if (mediatype_2ch.Equals(stValue))
                            {
                                // Only 2ch also reads boardtype here, because the live2ch child
                                // needs it to build its board info.
                                realiveInfo.liveMedia.media = LiveMediaEnum.live2ch;
                                // The boardtype attribute exists only from version 4.0 on. Older
                                // files are read as Board2chType.net.
                                if (FileVersion >= file_version_4)
                                {
                                    stValue = reader.GetAttribute("boardtype");
                                    // The three accepted boardtype strings match what saveRealive
                                    // writes. A missing or different value fails with Code072.
                                    if ("net".Equals(stValue))
                                    {
                                        board2chType = Board2chType.net;
                                    }
                                    else if ("open".Equals(stValue))
                                    {
                                        board2chType = Board2chType.open;
                                    }
                                    else if ("sc".Equals(stValue))
                                    {
                                        board2chType = Board2chType.sc;
                                    }
                                    else
                                    {
                                        throw new Exception("実況ファイル不正(Code072)");
                                    }
                                }
                                else
                                {
                                    board2chType = Board2chType.net;
                                }
                                // board2chType is kept in a local variable because the live2ch
                                // child element that follows builds its Board2chInfo from it.
                                realiveInfo.liveMedia.boardType = board2chType;
                            }
                            // twitter
                            else if (mediatype_twitter.Equals(stValue))
                            {
                                // twitter and nicojk take no extra attribute on livemedia; their
                                // details come from the twitter or niconico child.
                                realiveInfo.liveMedia.media = LiveMediaEnum.twitter;
                            }
                            // liveNico
                            else if (mediatype_nicojk.Equals(stValue))
                            {
                                realiveInfo.liveMedia.media = LiveMediaEnum.liveNico;
                            }
                            else
                            {
                                throw new Exception("実況ファイル不正(Code073)");
                            }
                            // The flag is set for every recognised type, and the child branches
                            // below test only this flag.
                            bFlagLiveMedia = true;
                        }
                        else if (reader.LocalName.Equals("live2ch"))
                        {
                            if (realiveInfo == null)
                            {
                                throw new Exception("実況ファイル不正(Code081)");
                            }
                            // live2ch, twitter and niconico are valid only inside a livemedia
                            // element. The flag is set by livemedia and cleared at its end tag.
                            if (bFlagLiveMedia == false)
                            {
                                throw new Exception("実況ファイル不正(Code082)");
                            }
                            // Boolean.Parse accepts True or False in any letter case, which covers
                            // the bool.ToString output written by saveRealive. Absent or other
                            // text fails with Code091.
                            stValue = reader.GetAttribute("regexp");
                            try
                            {
                                realiveInfo.liveMedia.useRegExp = Boolean.Parse(stValue);
                            }
                            catch (Exception)
                            {
                                throw new Exception("実況ファイル不正(Code091)");
                            }

                            // threadname is stored as read and may be null.
                            stValue = reader.GetAttribute("threadname");
                            realiveInfo.liveMedia.thread = stValue;

                            // boardname and boardurl are passed to Board2chInfo as read, and are
                            // null when absent.
                            string stBoardName = reader.GetAttribute("boardname");
                            string stBoardUrl = reader.GetAttribute("boardurl");

                            realiveInfo.liveMedia.boardInfo = new Board2chInfo(stBoardName, stBoardUrl, board2chType);
                        }
                        else if (reader.LocalName.Equals("twitter") == true)
                        {
                            if (realiveInfo == null)
                            {
                                throw new Exception("実況ファイル不正(Code101)");
                            }
                            if (bFlagLiveMedia == false)
                            {
                                throw new Exception("実況ファイル不正(Code102)");
                            }
                            // The hashtag is stored as read and is null when the attribute is
                            // absent.
                            stValue = reader.GetAttribute("hash");
                            realiveInfo.liveMedia.HashTag = stValue;
                        }
                        else if (reader.LocalName.Equals("niconico") == true)
                        {
                            if (realiveInfo == null)
                            {
                                throw new Exception("実況ファイル不正(Code111)");
                            }
                            if (bFlagLiveMedia == false)
                            {
                                throw new Exception("実況ファイル不正(Code112)");
                            }
                            // The type decides which channel class is created. An unknown or
                            // absent type fails with Code113 before any other niconico attribute
                            // is read.
                            stValue = reader.GetAttribute("type");

                            NicoChannelListInfo channelInfo = null;

                            if (nico_channeltype_tv.Equals(stValue))
                            {
                                channelInfo = new NicoChannelListInfo();
                            }
                            else if (nico_channeltype_radio.Equals(stValue))
                            {
                                channelInfo = new NicoRadioChannelListInfo();
                            }
                            else if (nico_channeltype_bs.Equals(stValue))
                            {
                                channelInfo = new NicoBsChannelListInfo();
                            }
                            else
                            {
                                throw new Exception("実況ファイル不正(Code113)");
                            }

                            stValue = reader.GetAttribute("id");
                            try
                            {
                                // id and no must both be integers. As with diff, a missing
                                // attribute fails the parse and gets the same code as bad text.
                                channelInfo.channelId = int.Parse(stValue);
                            }
                            catch (Exception)
                            {
                                throw new Exception("実況ファイル不正(Code114)");
                            }

                            stValue = reader.GetAttribute("no");
                            try
                            {
                                channelInfo.no = int.Parse(stValue);
                            }
                            catch (Exception)
                            {
                                throw new Exception("実況ファイル不正(Code115)");
                            }

                            // name and videoId are stored as read, and are null when absent.
                            stValue = reader.GetAttribute("name");
                            channelInfo.channelName = stValue;

                            stValue = reader.GetAttribute("videoId");
                            channelInfo.videoId = stValue;

                            // radikoId is read only for the radio type. The cast relies on the
                            // radio branch above having created a NicoRadioChannelListInfo.
                            if (channelInfo.channelType == NicoChannelType.radio)
                            {
                                stValue = reader.GetAttribute("radikoId");
                                ((NicoRadioChannelListInfo)channelInfo).radikoId = stValue;
                            }

                            // The channel object built here replaces whatever channelListInfo the
                            // entry held.
                            realiveInfo.liveMedia.channelListInfo = channelInfo;
                        }
                        else if (reader.LocalName.Equals("recordHistoryList") == true)
                        {
                            // A dalvodex may have only one recordHistoryList. The list is created
                            // here, and recordHistory elements are accepted only after it exists.
                            if (realiveInfo.recordHistoryList != null)
                            {
                                throw new Exception("実況ファイル不正(Code4201)");
                            }

                            realiveInfo.recordHistoryList = new List<RecordHistory>();
                        }
                        else if (reader.LocalName.Equals("recordHistory") == true)
                        {
                            if (realiveInfo.recordHistoryList == null)
                            {
                                throw new Exception("実況ファイル不正(Code4301)");
                            }

                            // One RecordHistory is built per element. It is placed into the list
                            // only after all its attributes pass.
                            RecordHistory recordHistory = new RecordHistory();

                            // 番号
                            stValue = reader.GetAttribute("index");
                            // The -1 start value never reaches the check below, because the parse
                            // either replaces it or throws.
                            int index = -1;
                            try
                            {
                                index = int.Parse(stValue);
                            }
                            catch
                            {
                                throw new Exception("実況ファイル不正(Code4311)");
                            }
                            // Indexes start at 1, which matches the numbering written by
                            // saveRealive. Zero or a negative index would give a negative position
                            // to Insert.
                            if (index <= 0)
                            {
                                throw new Exception("実況ファイル不正(Code4312)");
                            }

                            // 履歴ID
                            stValue = reader.GetAttribute("historyId");
                            // historyId must be present and non-empty.
                            if (stValue == null || stValue.Length == 0)
                            {
                                throw new Exception("実況ファイル不正(Code4321)");
                            }
                            recordHistory.historyId = stValue;

                            // 開始日時
                            stValue = reader.GetAttribute("startDate");
                            if (stValue == null || stValue.Length == 0)
                            {
                                throw new Exception("実況ファイル不正(Code4331)");
                            }
                            try
                            {
                                // DateTime.Parse reads with the current culture. saveRealive
                                // writes both history dates in the yyyy/MM/dd HH:mm:ss pattern.
                                recordHistory.startDate = DateTime.Parse(stValue);
                            }
                            catch
                            {
                                throw new Exception("実況ファイル不正(Code4332)");
                            }

                            // 終了日時
                            stValue = reader.GetAttribute("endDate");
                            if (stValue == null || stValue.Length == 0)
                            {
                                throw new Exception("実況ファイル不正(Code4341)");
                            }
                            try
                            {
                                recordHistory.endDate = DateTime.Parse(stValue);
                            }
                            catch
                            {
                                throw new Exception("実況ファイル不正(Code4342)");
                            }

                            // index is 1-based. An entry is inserted at its position if the list
                            // is already long enough, and appended otherwise. This rebuilds the
                            // order even when entries arrive out of sequence. For example, with
                            // indices 3, 1, 2 the list goes [3], then [1,3], then [1,2,3].
                            if (realiveInfo.recordHistoryList.Count > index - 1)
                            {
                                realiveInfo.recordHistoryList.Insert(index - 1, recordHistory);
                            }
                            else
                            {
                                realiveInfo.recordHistoryList.Add(recordHistory);
                            }
                        }

                        // This is tested after the element's attributes were handled. An empty
                        // element such as realive or diff is complete at its start tag and never
                        // gets an EndElement.
                        if (reader.IsEmptyElement == true)
                        {
                            if (reader.LocalName.Equals("category") == true)
                            {
                                // An empty category element never produces an EndElement, so it is
                                // popped and attached here in the same way as at the end tag.
                                // Without this step the stack would stay one level too deep for
                                // the rest of the file.
                                categoryInfo = categoryList[categoryList.Count - 1];
                                
                                categoryList.Remove(categoryInfo);
                                if (categoryList.Count == 0)
                                {
                                    realiveList.Add(categoryInfo);
                                }
                                else
                                {
                                    categoryList[categoryList.Count - 1].childs.Add(categoryInfo);
                                }
                            }

                            // Undoes the nCount++ made for this element, since no EndElement will
                            // come to do it.
                            nCount--;
                        }
                    }
                    else if (reader.NodeType == XmlNodeType.EndElement)
                    {
                        // End tags are handled only for the elements that opened state: dalvodex,
                        // category, overlay and livemedia. Every end tag, handled or not, lowers
                        // nCount below.
                        if (reader.LocalName.Equals("dalvodex") == true)
                        {
                            // A dalvodex is attached to the innermost open category, or to the
                            // top level, only once its end tag is read, after all its child
                            // elements have filled it in.
                            if (categoryList.Count > 0)
                            {
                                // Because children are attached only when they close, each
                                // parent's childs list and realiveList follow the order in the
                                // file.
                                categoryList[categoryList.Count - 1].childs.Add(realiveInfo);
                            }
                            else
                            {
                                realiveList.Add(realiveInfo);
                            }
                            // This is cleared so that application, overlay, diff, livemedia and
                            // similar elements found outside a dalvodex are rejected by their
                            // null checks.
                            realiveInfo = null;
                        }
                        else if (reader.LocalName.Equals("category") == true)
                        {
                            // Pop the finished category. If the stack is now empty it is a
                            // top-level entry. Otherwise it becomes a child of the category still
                            // open below it.
                            categoryInfo = categoryList[categoryList.Count - 1];
                            
                            categoryList.Remove(categoryInfo);
                            if (categoryList.Count == 0)
                            {
                                realiveList.Add(categoryInfo);
                            }
                            else
                            {
                                categoryList[categoryList.Count - 1].childs.Add(categoryInfo);
                            }
                        }
                        else if (reader.LocalName.Equals("overlay") == true)
                        {
                            // Once overlay is closed, any later diff outside it fails with
                            // Code062.
                            bFlagLayout = false;
                        }
                        else if (reader.LocalName.Equals("livemedia") == true)
                        {
                            // Likewise, a live2ch, twitter or niconico after this point fails with
                            // its own code for being outside livemedia.
                            bFlagLiveMedia = false;
                        }

                        // Each end tag lowers the depth, balancing the increase made at its start
                        // tag.
                        nCount--;
                    }
                }
            }
            finally
            {
                if (reader != null)
                {
                    // On the early return for a missing file reader is still null, so nothing is
                    // closed then.
                    reader.Close();
                }
            }
            // IDs that are missing, or that clash in pre-2.0 files, are generated only after the
            // whole file is read and the reader is closed. This way makeId can compare against
            // every entry already in the list.
            foreach (RealiveInfo realiveInfo_idChangeTarget in idChangeRealiveInfoList)
            {
                // Each call scans the full tree, so a new Id avoids every loaded entry, including
                // those read after the one being renamed.
                makeId(realiveInfo_idChangeTarget);
            }
        }

        /// <summary>要素のチェックを行う</summary>
        /// <param name="reader">XmlTextReaderオブジェクト</param>
        /// <returns>チェック結果</returns>
        private bool checkElement(XmlTextReader reader, int nCount, int categoryCount)
        {
            // Accepts an element only at the depth the file layout allows. Because categories can
            // nest to any depth, the depth is measured relative to the open categories. For
            // example, a dalvodex inside two categories is at nCount 4 with categoryCount 2, so 4
            // - 2 = 2 and it passes the dalvodex rule.
            bool bFlag = false;
            switch (nCount)
            {
                case 1:
                    {
                        // Depth 1 passes only for dalvodexlist. Any other name there falls to the
                        // relative check, where 1 - 0 = 1 matches no case and fails.
                        if (reader.LocalName.Equals("dalvodexlist"))
                        {
                            bFlag = true;
                        }
                    }
                    break;
                // Depth 2 is the first element under the root. A category there is accepted at
                // once. A dalvodex at depth 2 (with no open category) reaches the relative check
                // below, where 2 - 0 = 2.
                case 2:
                    {
                        if (reader.LocalName.Equals("category"))
                        {
                            bFlag = true;
                        }
                    }
                    break;
            }
            // Reached for any element not already accepted by absolute depth. A dalvodexlist
            // nested deeper also ends here, and no relative case names it.
            if (bFlag == false)
            {
                // Relative depth 2 holds a dalvodex or a nested category, 3 holds the parts of
                // one dalvodex, and 4 holds the children of those parts. Any other combination
                // makes the whole load fail with Code001.
                switch (nCount - categoryCount)
                {
                    case 2:
                        {
                            // A category opened inside another is checked before it is pushed. So
                            // a category at depth 3 inside one category gives 3 - 1 = 2 and
                            // passes.
                            if (reader.LocalName.Equals("dalvodex") || reader.LocalName.Equals("category"))
                            {
                                bFlag = true;
                            }
                        }
                        break;
                    case 3:
                        {
                            // These are the direct children of a dalvodex. For example, a category
                            // written inside a dalvodex at depth 3, with no open category, gives 3
                            // - 0 = 3 and fails, since category is not listed here.
                            if (reader.LocalName.Equals("realive") ||
                                    reader.LocalName.Equals("application") ||
                                    reader.LocalName.Equals("overlay") ||
                                    reader.LocalName.Equals("livemedia") ||
                                    reader.LocalName.Equals("recordHistoryList"))
                            {
                                bFlag = true;
                            }
                        }
                        break;
                    case 4:
                        {
                            // These names are accepted by relative depth alone. Which parent they
                            // sit in is checked later in LoadFromFile through bFlagLayout,
                            // bFlagLiveMedia and recordHistoryList.
                            if (reader.LocalName.Equals("diff") ||
                                    reader.LocalName.Equals("live2ch") ||
                                    reader.LocalName.Equals("twitter") ||
                                    reader.LocalName.Equals("niconico") ||
                                    reader.LocalName.Equals("recordHistory"))
                            {
                                bFlag = true;
                            }
                        }
                        break;
                }
            }
            return bFlag;
        }

        /// <summary>実況要素（スケジュール情報）を読み込む</summary>
        /// <param name="reader">XmlTextReaderオブジェクト</param>
        /// <param name="realiveInfo">実況情報</param>
        public static void loadRealiveElement(XmlTextReader reader, RealiveInfo realiveInfo)
        {

            // A realive element outside a dalvodex has no entry to fill and is rejected.
            if (realiveInfo == null)
            {
                throw new Exception("実況ファイル不正(Code031)");
            }
            // scheduleMode is read first because it decides which set of attributes below is
            // required.
            string stValue = reader.GetAttribute("scheduleMode");
            // Files without scheduleMode are read as one-off schedules.
            if (stValue != null)
            {
                if ("once".Equals(stValue))
                {
                    // 通常のスケジュール モード
                    realiveInfo.scheduleInfo.scheduleMode = RealiveScheduleMode.once;
                }
                else if ("daily".Equals(stValue))
                {
                    // スケジュール実況（毎日） モード
                    realiveInfo.scheduleInfo.scheduleMode = RealiveScheduleMode.daily;
                }
                else if ("weekly".Equals(stValue))
                {
                    // スケジュール実況（毎週） モード
                    realiveInfo.scheduleInfo.scheduleMode = RealiveScheduleMode.weekly;
                }
                else
                {
                    throw new Exception("実況ファイル不正(Code032)");
                }
            }
            else
            {
                // 通常のスケジュール モード
                realiveInfo.scheduleInfo.scheduleMode = RealiveScheduleMode.once;
            }

            // A missing valid attribute means the schedule is enabled. saveRealive does not write
            // valid for once schedules, so those always reload as true.
            stValue = reader.GetAttribute("valid");
            if (stValue != null)
            {
                try
                {
                    // Boolean.Parse takes True or False in any letter case. Any other text fails
                    // with Code4201.
                    realiveInfo.scheduleInfo.valid = Boolean.Parse(stValue);
                }
                catch
                {
                    throw new Exception("実況ファイル不正(Code4201)");
                }
            }
            else
            {
                realiveInfo.scheduleInfo.valid = true;
            }

            // Each mode replaces only its own sub-object on scheduleInfo. The sub-objects
            // belonging to the other modes are left as they were.
            switch (realiveInfo.scheduleInfo.scheduleMode)
            {
                case RealiveScheduleMode.once:
                    {
                        // 通常のスケジュール モード

                        // 初期化
                        realiveInfo.scheduleInfo.once = new OnceScheduleInfo();

                        // setdate is optional. When it is absent, liveDateFlag keeps the value the
                        // new OnceScheduleInfo starts with.
                        stValue = reader.GetAttribute("setdate");
                        if (stValue != null)
                        {
                            try
                            {
                                realiveInfo.scheduleInfo.once.liveDateFlag = Boolean.Parse(stValue);
                            }
                            catch (Exception)
                            {
                                throw new Exception("実況ファイル不正(Code033)");
                            }
                        }

                        // date is required even when setdate is false. A missing or unparsable
                        // value fails with Code034.
                        stValue = reader.GetAttribute("date");
                        try
                        {
                            realiveInfo.scheduleInfo.once.liveDate = DateTime.Parse(stValue);
                        }
                        catch (Exception)
                        {
                            throw new Exception("実況ファイル不正(Code034)");
                        }

                        // autoStartMode and isEndDate are optional and default to false when
                        // absent.
                        stValue = reader.GetAttribute("autoStartMode");
                        if (stValue != null)
                        {
                            try
                            {
                                realiveInfo.scheduleInfo.once.autoStartMode = Boolean.Parse(stValue);
                            }
                            catch (Exception)
                            {
                                throw new Exception("実況ファイル不正(Code035)");
                            }
                        }
                        else
                        {
                            realiveInfo.scheduleInfo.once.autoStartMode = false;
                        }

                        stValue = reader.GetAttribute("isEndDate");
                        if (stValue != null)
                        {
                            try
                            {
                                realiveInfo.scheduleInfo.once.isEndDate = Boolean.Parse(stValue);
                            }
                            catch (Exception)
                            {
                                throw new Exception("実況ファイル不正(Code036)");
                            }
                        }
                        else
                        {
                            realiveInfo.scheduleInfo.once.isEndDate = false;
                        }

                        // endDate and autoEndMode are read only when isEndDate is true. This
                        // matches saveRealive, which writes them only in that case.
                        if (realiveInfo.scheduleInfo.once.isEndDate == true)
                        {
                            stValue = reader.GetAttribute("endDate");
                            try
                            {
                                // endDate uses the same date-time form as date, and the two are
                                // compared as full date-times below.
                                realiveInfo.scheduleInfo.once.endDate = DateTime.Parse(stValue);
                            }
                            catch (Exception)
                            {
                                throw new Exception("実況ファイル不正(Code037)");
                            }
                            // A set end must be at least 5 minutes after the start. For example, a
                            // start at 21:00 with an end at 21:04 is rejected.
                            if ((realiveInfo.scheduleInfo.once.endDate - realiveInfo.scheduleInfo.once.liveDate).TotalMinutes < 5)
                            {
                                throw new Exception("実況ファイル不正(Code038)");
                            }

                            // autoEndMode is optional and defaults to false.
                            stValue = reader.GetAttribute("autoEndMode");
                            if (stValue != null)
                            {
                                try
                                {
                                    realiveInfo.scheduleInfo.once.autoEndMode = Boolean.Parse(stValue);
                                }
                                catch (Exception)
                                {
                                    throw new Exception("実況ファイル不正(Code039)");
                                }
                            }
                            else
                            {
                                realiveInfo.scheduleInfo.once.autoEndMode = false;
                            }
                        }
                    }
                    break;
                case RealiveScheduleMode.daily:
                    {
                        // スケジュール実況（毎日） モード

                        // 初期化
                        realiveInfo.scheduleInfo.daily = new DailyScheduleInfo();
                        
                        // 開始日付
                        stValue = reader.GetAttribute("startDate");
                        // Unlike the once mode, every daily attribute is required, and each
                        // missing one has its own code.
                        if (stValue == null)
                        {
                            throw new Exception("実況ファイル不正(Code4001)");
                        }

                        try
                        {
                            // Only a date is stored for daily schedules. Adding the start of the
                            // day here makes startDate cover the whole first day.
                            stValue = stValue + " 00:00:00";
                            realiveInfo.scheduleInfo.daily.startDate = DateTime.Parse(stValue);
                        }
                        catch (Exception)
                        {
                            throw new Exception("実況ファイル不正(Code4002)");
                        }

                        // 終了日付
                        stValue = reader.GetAttribute("endDate");
                        if (stValue == null)
                        {
                            throw new Exception("実況ファイル不正(Code4003)");
                        }
                        try
                        {
                            // Adding the last second of the day makes the end date inclusive. A
                            // start and end on the same day therefore give 00:00:00 < 23:59:59 and
                            // pass the order check below.
                            stValue = stValue + " 23:59:59";
                            realiveInfo.scheduleInfo.daily.endDate = DateTime.Parse(stValue);
                        }
                        catch (Exception)
                        {
                            throw new Exception("実況ファイル不正(Code4004)");
                        }
                        // The range must cover at least one day. With the times appended above, an
                        // end date earlier than the start date is rejected.
                        if (realiveInfo.scheduleInfo.daily.startDate >= realiveInfo.scheduleInfo.daily.endDate)
                        {
                            throw new Exception("実況ファイル不正(Code4005)");
                        }

                        // 実況間隔
                        stValue = reader.GetAttribute("interval");
                        // interval is required and must parse as an integer. It is parsed before
                        // the range check, so text errors and range errors get different codes.
                        if (stValue == null)
                        {
                            throw new Exception("実況ファイル不正(Code4006)");
                        }
                        try
                        {
                            realiveInfo.scheduleInfo.daily.interval = int.Parse(stValue);
                        }
                        catch (Exception)
                        {
                            throw new Exception("実況ファイル不正(Code4007)");
                        }
                        // The interval is limited to the range 1 to 30.
                        if (realiveInfo.scheduleInfo.daily.interval < 1 ||
                                realiveInfo.scheduleInfo.daily.interval > 30)
                        {
                            throw new Exception("実況ファイル不正(Code4008)");
                        }

                        // 開始時刻
                        stValue = reader.GetAttribute("startTime");
                        if (stValue == null)
                        {
                            throw new Exception("実況ファイル不正(Code4009)");
                        }
                        try
                        {
                            // A time-only string parses to that time on the current date. So
                            // startTime and endTime share a date and can be compared and
                            // subtracted directly.
                            realiveInfo.scheduleInfo.daily.startTime = DateTime.Parse(stValue);
                        }
                        catch (Exception)
                        {
                            throw new Exception("実況ファイル不正(Code4010)");
                        }

                        // 終了時刻
                        stValue = reader.GetAttribute("endTime");
                        if (stValue == null)
                        {
                            throw new Exception("実況ファイル不正(Code4011)");
                        }
                        try
                        {
                            realiveInfo.scheduleInfo.daily.endTime = DateTime.Parse(stValue);
                        }
                        catch (Exception)
                        {
                            throw new Exception("実況ファイル不正(Code4012)");
                        }
                        // If the start time is before the end time, the window falls within one
                        // day and must last at least 10 minutes. For example, 20:00 to 20:05 is
                        // rejected.
                        if (realiveInfo.scheduleInfo.daily.startTime <
                                realiveInfo.scheduleInfo.daily.endTime)
                        {
                            if ((realiveInfo.scheduleInfo.daily.endTime -
                                    realiveInfo.scheduleInfo.daily.startTime)
                                            .TotalMinutes < 10)
                            {
                                throw new Exception("実況ファイル不正(Code4013)");
                            }
                        }
                        else
                        {
                            // Otherwise the window is taken to cross midnight, and the end moves
                            // to the next day. The span must then be 12 hours or less. For
                            // example, 22:00 to 03:00 gives 5 h and is accepted, while 08:00 to
                            // 07:00 gives 23 h and is rejected. Equal times give 24 h and are
                            // rejected.
                            DateTime endTime = realiveInfo.scheduleInfo.daily.endTime.AddDays(1);
                            TimeSpan span = endTime - realiveInfo.scheduleInfo.daily.startTime;
                            if (span.TotalHours > 12)
                            {
                                throw new Exception("実況ファイル不正(Code4014)");
                            }
                        }
                    }
                    break;
                case RealiveScheduleMode.weekly:
                    {
                        // スケジュール実況（毎週） モード

                        // 初期化
                        realiveInfo.scheduleInfo.weekly = new WeeklyScheduleInfo();
                        
                        // 開始日付
                        stValue = reader.GetAttribute("startDate");
                        // weekly has the same required attributes as daily, plus seven optional
                        // day flags. Its codes run from Code4101 in the same order as the daily
                        // codes from Code4001.
                        if (stValue == null)
                        {
                            throw new Exception("実況ファイル不正(Code4101)");
                        }

                        try
                        {
                            // This has the same whole-day meaning as the daily start date.
                            stValue = stValue + " 00:00:00";
                            realiveInfo.scheduleInfo.weekly.startDate = DateTime.Parse(stValue);
                        }
                        catch (Exception)
                        {
                            throw new Exception("実況ファイル不正(Code4102)");
                        }

                        // 終了日付
                        stValue = reader.GetAttribute("endDate");
                        if (stValue == null)
                        {
                            throw new Exception("実況ファイル不正(Code4103)");
                        }
                        try
                        {
                            // This has the same inclusive last-day meaning as the daily end date.
                            stValue = stValue + " 23:59:59";
                            realiveInfo.scheduleInfo.weekly.endDate = DateTime.Parse(stValue);
                        }
                        catch (Exception)
                        {
                            throw new Exception("実況ファイル不正(Code4104)");
                        }
                        // This is the same whole-day ordering check as daily. The end date may
                        // equal the start date but may not precede it.
                        if (realiveInfo.scheduleInfo.weekly.startDate >=
                                realiveInfo.scheduleInfo.weekly.endDate)
                        {
                            throw new Exception("実況ファイル不正(Code4105)");
                        }

                        // 実況間隔
                        stValue = reader.GetAttribute("interval");
                        if (stValue == null)
                        {
                            throw new Exception("実況ファイル不正(Code4106)");
                        }
                        try
                        {
                            realiveInfo.scheduleInfo.weekly.interval = int.Parse(stValue);
                        }
                        catch (Exception)
                        {
                            throw new Exception("実況ファイル不正(Code4107)");
                        }
                        // The weekly interval is limited to the same range of 1 to 30.
                        if (realiveInfo.scheduleInfo.weekly.interval < 1 ||
                                realiveInfo.scheduleInfo.weekly.interval > 30)
                        {
                            throw new Exception("実況ファイル不正(Code4108)");
                        }

                        // 開始時刻
                        stValue = reader.GetAttribute("startTime");
                        if (stValue == null)
                        {
                            throw new Exception("実況ファイル不正(Code4109)");
                        }
                        try
                        {
                            // Time-only values again land on the current date, as in the daily
                            // case, so the window checks below work on plain times.
                            realiveInfo.scheduleInfo.weekly.startTime = DateTime.Parse(stValue);
                        }
                        catch (Exception)
                        {
                            throw new Exception("実況ファイル不正(Code4110)");
                        }

                        // 終了時刻
                        stValue = reader.GetAttribute("endTime");
                        if (stValue == null)
                        {
                            throw new Exception("実況ファイル不正(Code4111)");
                        }
                        try
                        {
                            realiveInfo.scheduleInfo.weekly.endTime = DateTime.Parse(stValue);
                        }
                        catch (Exception)
                        {
                            throw new Exception("実況ファイル不正(Code4112)");
                        }

                        // 日曜日
                        stValue = reader.GetAttribute("sunday");
                        // A day that is absent keeps its default from the new WeeklyScheduleInfo.
                        // saveRealive writes only the days that are true, so it relies on this
                        // default.
                        if (stValue != null)
                        {
                            try
                            {
                                realiveInfo.scheduleInfo.weekly.sunday = Boolean.Parse(stValue);
                            }
                            catch
                            {
                                throw new Exception("実況ファイル不正(Code4113)");
                            }
                        }

                        // 月曜日
                        stValue = reader.GetAttribute("monday");
                        if (stValue != null)
                        {
                            try
                            {
                                realiveInfo.scheduleInfo.weekly.monday = Boolean.Parse(stValue);
                            }
                            catch
                            {
                                throw new Exception("実況ファイル不正(Code4114)");
                            }
                        }

                        // 火曜日
                        stValue = reader.GetAttribute("tuesday");
                        if (stValue != null)
                        {
                            try
                            {
                                realiveInfo.scheduleInfo.weekly.tuesday = Boolean.Parse(stValue);
                            }
                            catch
                            {
                                throw new Exception("実況ファイル不正(Code4115)");
                            }
                        }

                        // 水曜日
                        stValue = reader.GetAttribute("wednesday");
                        if (stValue != null)
                        {
                            try
                            {
                                realiveInfo.scheduleInfo.weekly.wednesday = Boolean.Parse(stValue);
                            }
                            catch
                            {
                                throw new Exception("実況ファイル不正(Code4116)");
                            }
                        }

                        // 木曜日
                        stValue = reader.GetAttribute("thursday");
                        if (stValue != null)
                        {
                            try
                            {
                                realiveInfo.scheduleInfo.weekly.thursday = Boolean.Parse(stValue);
                            }
                            catch
                            {
                                throw new Exception("実況ファイル不正(Code4117)");
                            }
                        }

                        // 金曜日
                        stValue = reader.GetAttribute("friday");
                        if (stValue != null)
                        {
                            try
                            {
                                realiveInfo.scheduleInfo.weekly.friday = Boolean.Parse(stValue);
                            }
                            catch
                            {
                                throw new Exception("実況ファイル不正(Code4118)");
                            }
                        }

                        // 土曜日
                        stValue = reader.GetAttribute("saturday");
                        if (stValue != null)
                        {
                            try
                            {
                                realiveInfo.scheduleInfo.weekly.saturday = Boolean.Parse(stValue);
                            }
                            catch
                            {
                                throw new Exception("実況ファイル不正(Code4119)");
                            }
                        }

                        // A window within one day must last at least 10 minutes, as with the daily
                        // schedule.
                        if (realiveInfo.scheduleInfo.weekly.startTime <
                                realiveInfo.scheduleInfo.weekly.endTime)
                        {
                            if ((realiveInfo.scheduleInfo.weekly.endTime -
                                    realiveInfo.scheduleInfo.weekly.startTime).TotalMinutes < 10)
                            {
                                throw new Exception("実況ファイル不正(Code4120)");
                            }
                        }
                        else
                        {
                            // Same overnight rule as the daily schedule: with the end moved to the
                            // next day, the span must not exceed 12 hours.
                            DateTime endTime = realiveInfo.scheduleInfo.weekly.endTime.AddDays(1);
                            if ((endTime - realiveInfo.scheduleInfo.weekly.startTime).TotalHours > 12)
                            {
                                throw new Exception("実況ファイル不正(Code4121)");
                            }
                        }
                    }
                    break;
            }
        }



        /// <summary>実況リストをファイルに保存する</summary>
        public void SaveToFile()
        {
            // The target is the same path LoadFromFile reads from.
            string stPath = TenUtils.getStartupPath() + @"\" + realive_file;
            string stMsg = "実況ファイル";
            // The actual writing is passed to FileUtils.saveToFile as a delegate, which supplies
            // the file name to write to.
            FileUtils.saveToFile(stMsg, stPath, new FileUtils.FileSaveDelegate(this.FileSave));
        }

        /// <summary>実況リストをファイルに保存する</summary>
        /// <param name="stFileName">ファイル名</param>
        private void FileSave(string stFileName)
        {
            // Declared outside the try block so that finally can flush and close it. It stays null
            // if the constructor throws.
            XmlTextWriter writer = null;

            // Earlier error state is cleared before writing, as LoadFromFile does before reading.
            ErrorInfo.Instance.ClearError();
            try
            {
                writer = new XmlTextWriter(stFileName, Encoding.UTF8);
                // Indentation adds whitespace nodes. LoadFromFile passes over them, since it acts
                // only on element starts and ends.
                writer.Formatting = Formatting.Indented;
                // The declaration written here is the node that LoadFromFile skips with its first
                // Read.
                writer.WriteStartDocument(true);
                writer.WriteStartElement("dalvodexlist");
                // file_version_str is what the loader compares against file_version. The two must
                // name the same version, or files just saved may be refused on the next load.
                writer.WriteAttributeString("version", file_version_str);
                
                // Top-level items are written in list order, and categories recurse through
                // saveCategory. The file therefore keeps the order and nesting of the tree.
                foreach (RealiveInfo realiveInfo in realiveList)
                {
                    switch (realiveInfo.dataType)
                    {
                        case RealiveDataType.category:
                            {
                                saveCategory(realiveInfo, writer);
                            } break;
                        case RealiveDataType.realive:
                            {
                                saveRealive(realiveInfo, writer);
                            } break;
                    }
                }

                // Closes dalvodexlist. The helpers close every element they open before returning.
                writer.WriteEndElement();
            }
            finally
            {
                // The writer is flushed and closed even when writing throws, so the file handle is
                // released.
                if (writer != null)
                {
                    writer.Flush();
                    writer.Close();
                }
            }
        }
        
        /// <summary>カテゴリの保存処理</summary>
        /// <param name="category">カテゴリ情報</param>
        /// <param name="writer">XmlTextWriterオブジェクト</param>
        private void saveCategory(RealiveInfo category, XmlTextWriter writer)
        {
            // A category with no children has nothing between its tags, so XmlTextWriter closes it
            // in short form. That is the empty-element case LoadFromFile handles separately.
            writer.WriteStartElement("category");
            // categoryName is written as the name attribute. The loader rejects a blank name with
            // Code011.
            writer.WriteAttributeString("name", category.categoryName);
            foreach (RealiveInfo item in category.childs)
            {
                switch (item.dataType)
                {
                    case RealiveDataType.category:
                        {
                            saveCategory(item, writer);
                        } break;
                    case RealiveDataType.realive:
                        {
                            saveRealive(item, writer);
                        } break;
                }
            }
            writer.WriteEndElement();
        }
        
        /// <summary>実況情報の保存処理</summary>
        /// <param name="realiveInfo">実況情報</param>
        /// <param name="writer">XmlTextWriterオブジェクト</param>
        private void saveRealive(RealiveInfo realiveInfo, XmlTextWriter writer)
        {
            // Element and attribute names written here must match the names LoadFromFile looks
            // for, and so must the nesting depths that checkElement accepts.
            writer.WriteStartElement("dalvodex");

            // The id is written as held. The file always carries version 4.1, so the loader treats
            // an empty or clashing id here as an error rather than repairing it.
            writer.WriteAttributeString("id", realiveInfo.Id);
            writer.WriteAttributeString("name", realiveInfo.RealiveName);
            // An entry whose realiveType matches neither case gets no type attribute and loads
            // back as normal.
            switch (realiveInfo.realiveType)
            {
                case RealiveType.normal:
                    {
                        writer.WriteAttributeString("type", realivetype_normal);
                    } break;
                case RealiveType.melnelin:
                    {
                        writer.WriteAttributeString("type", realivetype_melnelin);
                        // tcnoteid is written only for melnelin, the one type for which the loader
                        // requires it.
                        writer.WriteAttributeString("tcnoteid", realiveInfo.melneLinId);
                    } break;
            }

            // runMode is written for both known modes, although the loader also accepts its
            // absence.
            switch (realiveInfo.realiveRunMode)
            {
                case RealiveRunMode.normal:
                    {
                        writer.WriteAttributeString("runMode", runmode_normal);
                    } break;
                case RealiveRunMode.silent:
                    {
                        writer.WriteAttributeString("runMode", runmode_silent);
                    } break;
            }

            writer.WriteStartElement("realive");
            // The realive element has attributes only, so it is written in short form and read
            // through the empty-element path. Which attributes it carries depends on the schedule
            // mode.
            switch (realiveInfo.scheduleInfo.scheduleMode)
            {
                case RealiveScheduleMode.once:
                    {
                        // once
                        writer.WriteAttributeString("scheduleMode", "once");
                        // bool.ToString gives True or False, which Boolean.Parse reads back.
                        writer.WriteAttributeString("setdate", realiveInfo.scheduleInfo.once.liveDateFlag.ToString());
                        // This is the same date-time pattern that the loader passes to
                        // DateTime.Parse.
                        writer.WriteAttributeString("date", realiveInfo.scheduleInfo.once.liveDate.ToString("yyyy/MM/dd HH:mm:ss"));
                        // autoStartMode and isEndDate are always written for once, although the
                        // loader would default both to false.
                        writer.WriteAttributeString("autoStartMode", realiveInfo.scheduleInfo.once.autoStartMode.ToString());
                        writer.WriteAttributeString("isEndDate", realiveInfo.scheduleInfo.once.isEndDate.ToString());
                        // Leaving these out when isEndDate is false also means the loader skips
                        // its five-minute check.
                        if (realiveInfo.scheduleInfo.once.isEndDate == true)
                        {
                            writer.WriteAttributeString("endDate", realiveInfo.scheduleInfo.once.endDate.ToString("yyyy/MM/dd HH:mm:ss"));
                            writer.WriteAttributeString("autoEndMode", realiveInfo.scheduleInfo.once.autoEndMode.ToString());
                        }
                    } break;
                case RealiveScheduleMode.daily:
                    {
                        // daily
                        writer.WriteAttributeString("scheduleMode", "daily");
                        writer.WriteAttributeString("valid", realiveInfo.scheduleInfo.valid.ToString());
                        // Only the date part is written. The loader adds 00:00:00 and 23:59:59
                        // back on.
                        writer.WriteAttributeString("startDate", realiveInfo.scheduleInfo.daily.startDate.ToString("yyyy/MM/dd"));
                        writer.WriteAttributeString("endDate", realiveInfo.scheduleInfo.daily.endDate.ToString("yyyy/MM/dd"));
                        writer.WriteAttributeString("interval", realiveInfo.scheduleInfo.daily.interval.ToString());
                        // Only the time part is written. On load it is attached to the current
                        // date.
                        writer.WriteAttributeString("startTime", realiveInfo.scheduleInfo.daily.startTime.ToString("HH:mm:ss"));
                        writer.WriteAttributeString("endTime", realiveInfo.scheduleInfo.daily.endTime.ToString("HH:mm:ss"));
                    } break;
                case RealiveScheduleMode.weekly:
                    {
                        // weekly
                        writer.WriteAttributeString("scheduleMode", "weekly");
                        writer.WriteAttributeString("valid", realiveInfo.scheduleInfo.valid.ToString());
                        writer.WriteAttributeString("startDate", realiveInfo.scheduleInfo.weekly.startDate.ToString("yyyy/MM/dd"));
                        writer.WriteAttributeString("endDate", realiveInfo.scheduleInfo.weekly.endDate.ToString("yyyy/MM/dd"));
                        writer.WriteAttributeString("interval", realiveInfo.scheduleInfo.weekly.interval.ToString());
                        writer.WriteAttributeString("startTime", realiveInfo.scheduleInfo.weekly.startTime.ToString("HH:mm:ss"));
                        writer.WriteAttributeString("endTime", realiveInfo.scheduleInfo.weekly.endTime.ToString("HH:mm:ss"));
                        // Days are written only when true. A day that is false is left out, and
                        // loading keeps the default for it.
                        if (realiveInfo.scheduleInfo.weekly.sunday == true)
                        {
                            writer.WriteAttributeString("sunday", realiveInfo.scheduleInfo.weekly.sunday.ToString());
                        }
                        if (realiveInfo.scheduleInfo.weekly.monday == true)
                        {
                            writer.WriteAttributeString("monday", realiveInfo.scheduleInfo.weekly.monday.ToString());
                        }
                        if (realiveInfo.scheduleInfo.weekly.tuesday == true)
                        {
                            writer.WriteAttributeString("tuesday", realiveInfo.scheduleInfo.weekly.tuesday.ToString());
                        }
                        if (realiveInfo.scheduleInfo.weekly.wednesday == true)
                        {
                            writer.WriteAttributeString("wednesday", realiveInfo.scheduleInfo.weekly.wednesday.ToString());
                        }
                        if (realiveInfo.scheduleInfo.weekly.thursday == true)
                        {
                            writer.WriteAttributeString("thursday", realiveInfo.scheduleInfo.weekly.thursday.ToString());
                        }
                        if (realiveInfo.scheduleInfo.weekly.friday == true)
                        {
                            writer.WriteAttributeString("friday", realiveInfo.scheduleInfo.weekly.friday.ToString());
                        }
                        if (realiveInfo.scheduleInfo.weekly.saturday == true)
                        {
                            writer.WriteAttributeString("saturday", realiveInfo.scheduleInfo.weekly.saturday.ToString());
                        }
                    } break;
            }
            // realive is closed before application is opened, so application and overlay become
            // siblings of realive under dalvodex.
            writer.WriteEndElement();

            // application, overlay and diff are written only when an application path is set.
            // Without them, a reload leaves the entry's appInfo at its initial values.
            if (realiveInfo.appInfo.AppPath != null && realiveInfo.appInfo.AppPath.Length > 0)
            {
                writer.WriteStartElement("application");
                // filename comes from AppPath, which is non-empty by the check above. args is
                // written from Args as held.
                writer.WriteAttributeString("filename", realiveInfo.appInfo.AppPath);
                writer.WriteAttributeString("args", realiveInfo.appInfo.Args);

                writer.WriteEndElement();

                // overlay is written after application is closed, so both sit at the same depth
                // under dalvodex, as checkElement requires.
                writer.WriteStartElement("overlay");
                // A positionMode outside these five cases writes no positionmode attribute. The
                // loader then leaves positionMode unchanged.
                switch (realiveInfo.appInfo.positionMode)
                {
                    case PositionMode.targetLeftTopRightBottom:
                        writer.WriteAttributeString("positionmode", posmode_each);
                        break;
                    case PositionMode.targetBothLeftTop:
                        writer.WriteAttributeString("positionmode", posmode_bothleft);
                        break;
                    case PositionMode.targetBothRightBottom:
                        writer.WriteAttributeString("positionmode", posmode_bothright);
                        break;
                    case PositionMode.targetTopFixed:
                        writer.WriteAttributeString("positionmode", posmode_topfixed);
                        break;
                    case PositionMode.targetBottomFixed:
                        writer.WriteAttributeString("positionmode", posmode_bottomfixed);
                        break;
                }

                // diff goes inside overlay, the only place the loader accepts it, and carries the
                // four offsets as integers.
                writer.WriteStartElement("diff");
                writer.WriteAttributeString("left", realiveInfo.appInfo.diffLeft.ToString());
                writer.WriteAttributeString("top", realiveInfo.appInfo.diffTop.ToString());
                writer.WriteAttributeString("right", realiveInfo.appInfo.diffRight.ToString());
                writer.WriteAttributeString("bottom", realiveInfo.appInfo.diffBottom.ToString());
                writer.WriteEndElement();

                // Closes overlay, which on load turns bFlagLayout off again.
                writer.WriteEndElement();
            }

            // livemedia is written for every entry. Its type attribute and its one child element
            // are chosen by the media kind.
            writer.WriteStartElement("livemedia");
            switch (realiveInfo.liveMedia.media)
            {
                case LiveMediaEnum.live2ch:
                    {
                        // 2ch
                        writer.WriteAttributeString("type", mediatype_2ch);
                        
                        // boardtype is always written, so the file reads as version 4 or later and
                        // the loader's fallback to net applies only to older files.
                        switch (realiveInfo.liveMedia.boardType)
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

                        // live2ch carries the regexp flag, the thread name and the board name and
                        // URL. The board type travels on the parent livemedia.
                        writer.WriteStartElement("live2ch");
                        // regexp is the output of bool.ToString, which the loader reads back with
                        // Boolean.Parse.
                        writer.WriteAttributeString("regexp", realiveInfo.liveMedia.useRegExp.ToString());
                        writer.WriteAttributeString("threadname", realiveInfo.liveMedia.thread);
                        writer.WriteAttributeString("boardname", realiveInfo.liveMedia.boardInfo.boardName);
                        writer.WriteAttributeString("boardurl", realiveInfo.liveMedia.boardInfo.boardUrl);
                        writer.WriteEndElement();
                    } break;
                case LiveMediaEnum.twitter:
                    {
                        // twitter
                        writer.WriteAttributeString("type", mediatype_twitter);
                        // The element name reuses mediatype_twitter, whose value is the twitter
                        // element name the loader looks for.
                        writer.WriteStartElement(mediatype_twitter);
                        writer.WriteAttributeString("hash", realiveInfo.liveMedia.HashTag);
                        writer.WriteEndElement();
                    } break;
                case LiveMediaEnum.liveNico:
                    {
                        // niconico
                        writer.WriteAttributeString("type", mediatype_nicojk);
                        // niconico has its own type attribute, here naming the channel kind, one
                        // level below the livemedia type.
                        writer.WriteStartElement("niconico");
                        switch (realiveInfo.liveMedia.channelListInfo.channelType)
                        {
                            case NicoChannelType.tv:
                                writer.WriteAttributeString("type", nico_channeltype_tv);
                                break;
                            case NicoChannelType.radio:
                                writer.WriteAttributeString("type", nico_channeltype_radio);
                                // radikoId is written only for radio channels. The cast relies on
                                // radio entries being NicoRadioChannelListInfo.
                                writer.WriteAttributeString("radikoId", ((NicoRadioChannelListInfo)realiveInfo.liveMedia.channelListInfo).radikoId);
                                break;
                            case NicoChannelType.bs:
                                writer.WriteAttributeString("type", nico_channeltype_bs);
                                break;
                        }
                        // id and no are written as integers, the form the loader parses with
                        // int.Parse.
                        writer.WriteAttributeString("id", realiveInfo.liveMedia.channelListInfo.channelId.ToString());
                        writer.WriteAttributeString("no", realiveInfo.liveMedia.channelListInfo.no.ToString());
                        writer.WriteAttributeString("name", realiveInfo.liveMedia.channelListInfo.channelName);
                        writer.WriteAttributeString("videoId", realiveInfo.liveMedia.channelListInfo.videoId);
                        writer.WriteEndElement();
                    } break;
            }

            writer.WriteEndElement();

            // A null or empty history list writes nothing, so the loader creates no history list
            // from the file for this entry.
            if (realiveInfo.recordHistoryList != null && realiveInfo.recordHistoryList.Count > 0)
            {
                writer.WriteStartElement("recordHistoryList");
                // History entries are numbered from 1 in list order. This is the numbering the
                // loader uses to rebuild the order.
                int index = 1;
                foreach (RecordHistory recordHistory in realiveInfo.recordHistoryList)
                {
                    writer.WriteStartElement("recordHistory");
                    // Because indices rise 1, 2, 3 in list order, the loader's Count > index - 1
                    // test is false each time, and each history is appended in turn.
                    writer.WriteAttributeString("index", index.ToString());
                    writer.WriteAttributeString("startDate", recordHistory.startDate.ToString("yyyy/MM/dd HH:mm:ss"));
                    writer.WriteAttributeString("endDate", recordHistory.endDate.ToString("yyyy/MM/dd HH:mm:ss"));
                    writer.WriteAttributeString("historyId", recordHistory.historyId);
                    writer.WriteEndElement();
                    index++;
                }
                writer.WriteEndElement();
            }

            // Closes dalvodex. On load, this end tag is what attaches the entry to its parent.
            writer.WriteEndElement();
        }

        /// <summary>世代管理情報を実況カテゴリに変換する</summary>
        /// <param name="categoryHistory">世代管理情報（カテゴリ）</param>
        /// <returns>実況カテゴリ</returns>
        public RealiveInfo convertCategory(RealiveHistory categoryHistory)
        {
            // Defaults to creating any category that is missing along the history's path.
            return convertCategory(categoryHistory, true);
        }

        /// <summary>世代管理情報を実況カテゴリに変換する</summary>
        /// <param name="categoryHistory">世代管理情報（カテゴリ）</param>
        /// <param name="bCreate">作成フラグ</param>
        /// <returns>実況カテゴリ</returns>
        public RealiveInfo convertCategory(RealiveHistory categoryHistory, bool bCreate)
        {
            RealiveInfo category = null;
            RealiveInfo newCategory = null;
            // A history category with a parent is resolved parent first, recursing up to the top,
            // and is then searched for among that parent's children. For example, for a path A >
            // B, the call for B first resolves A among the top-level categories, then looks for B
            // in A's childs.
            if (categoryHistory.category != null)
            {
                category = convertCategory(categoryHistory.category, bCreate);
                // With bCreate false, a parent that was not found comes back null. The search is
                // then skipped, and null is returned for the child too.
                if (category != null)
                {
                    foreach (RealiveInfo item in category.childs)
                    {
                        if (item.dataType == RealiveDataType.category)
                        {
                            // The first child category with an equal name is taken. Entries that
                            // are not categories are skipped.
                            if (categoryHistory.categoryName.Equals(item.categoryName))
                            {
                                newCategory = item;
                                break;
                            }
                        }
                    }
                }
                // With bCreate set, a missing category is created under the parent resolved above
                // and linked back to it.
                if (newCategory == null && bCreate == true)
                {
                    newCategory = new RealiveInfo(categoryHistory.categoryName);
                    category.childs.Add(newCategory);
                    newCategory.category = category;
                }
            }
            else
            {
                // Without a parent, only the top-level categories are searched.
                foreach (RealiveInfo item in realiveList)
                {
                    if (item.dataType == RealiveDataType.category)
                    {
                        if (categoryHistory.categoryName.Equals(item.categoryName))
                        {
                            newCategory = item;
                            break;
                        }
                    }
                }
                // A missing top-level category is added at the end of realiveList and has no
                // parent.
                if (newCategory == null && bCreate == true)
                {
                    newCategory = new RealiveInfo(categoryHistory.categoryName);
                    realiveList.Add(newCategory);
                    newCategory.category = null;
                }
            }

            // Returns null only when bCreate is false and some category on the path was not found.
            return newCategory;
        }

        /// <summary>TCNoteリストのセットを行う</summary>
        /// <param name="category">カテゴリ情報</param>
        /// <param name="melneLinRealiveIdList">MelneLin 実況ＩＤリスト</param>
        /// <param name="melneLinRealiveList">MelneLin 実況リスト</param>
        private void setMelneLinList(RealiveInfo category,
                List<string> melneLinRealiveIdList, List<RealiveInfo> melneLinRealiveList)
        {
            // Walks the category depth-first and appends every melnelin entry to
            // melneLinRealiveList. Its melneLinId goes to melneLinRealiveIdList only if not
            // already there. For example, entries linked to X, X and Y give three entries and the
            // id list [X, Y]. Both lists come from the caller and are only appended to.
            foreach (RealiveInfo item in category.childs)
            {
                switch (item.dataType)
                {
                    case RealiveDataType.category:
                        {
                            setMelneLinList(item, melneLinRealiveIdList, melneLinRealiveList);
                        }
                        break;
                    case RealiveDataType.realive:
                        {
                            if (item.realiveType == RealiveType.melnelin)
                            {
                                melneLinRealiveList.Add(item);
                                if (melneLinRealiveIdList.Contains(item.melneLinId) == false)
                                {
                                    melneLinRealiveIdList.Add(item.melneLinId);
                                }
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>実況リストのTCNoteモードを解除する</summary>
        /// <returns>解除した実況があるか</returns>
        public bool clearMelneLinMode()
        {
            bool bSuccess = false;

            // Unlike the search methods, this loop never breaks early, so every item is visited
            // and all melnelin entries in the tree are reset.
            foreach (RealiveInfo realiveInfo in realiveList)
            {
                switch (realiveInfo.dataType)
                {
                    case RealiveDataType.category:
                        {
                            if (realiveInfo.clearMelneLinMode() == true)
                            {
                                bSuccess = true;
                            }
                        }
                        break;
                    case RealiveDataType.realive:
                        {
                            if (realiveInfo.realiveType == RealiveType.melnelin)
                            {
                                // Only the type changes; melneLinId is left on the entry.
                                realiveInfo.realiveType = RealiveType.normal;
                                bSuccess = true;
                            }
                        }
                        break;
                }
            }

            return bSuccess;
        }

        /// <summary>TCNoteリストとリンクしている実況リストを取得する</summary>
        /// <param name="melneLinId">MelneLin ID</param>
        /// <returns>実況情報($null$の場合は対象なし)</returns>
        public RealiveInfo getMelneLinLinkRealiveInfo(string melneLinId)
        {
            // Returns the first linked entry in tree order, or null. Categories are searched
            // through their own method, and the scan stops as soon as found is non-null.
            RealiveInfo found = null;
            foreach (RealiveInfo item in realiveList)
            {
                switch (item.dataType)
                {
                    case RealiveDataType.category:
                        {
                            // A category with no match may set found back to null, and the loop
                            // then moves on to the next item.
                            found = item.getMelneLinLinkRealiveInfo(melneLinId);
                        }
                        break;
                    case RealiveDataType.realive:
                        {
                            if (item.realiveType == RealiveType.melnelin)
                            {
                                // Only melnelin entries are compared, so a normal entry that still
                                // holds a melneLinId never matches.
                                if (item.melneLinId.Equals(melneLinId) == true)
                                {
                                    found = item;
                                }
                            }
                        }
                        break;
                }

                if (found != null)
                {
                    break;
                }
            }

            return found;
        }

        /// <summary>２ちゃんねるの対象が存在しているかの確認を行う</summary>
        /// <returns>２ちゃんねるの対象が存在しているか</returns>
        public bool is2chNetExist()
        {
            // Looks anywhere in the tree for an entry that uses live2ch with the net board type.
            bool bExist = false;
            
            foreach (RealiveInfo item in realiveList)
            {
                switch (item.dataType)
                {
                    case RealiveDataType.category:
                        {
                            bExist = item.is2chNetExist();
                            // This break leaves only the switch. The check after it ends the loop
                            // when the category reported a match.
                            break;
                        }
                    case RealiveDataType.realive:
                        {
                            // Both conditions must hold, so entries on the open or sc board types
                            // do not count.
                            if (item.liveMedia.media == LiveMediaEnum.live2ch &&
                                    item.liveMedia.boardType == Board2chType.net)
                            {
                                bExist = true;
                            }
                        }
                        break;
                }

                if (bExist == true)
                {
                    break;
                }
            }

            return bExist;
        }

        /// <summary>実況リストから指定ＩＤの実況情報を取得する</summary>
        /// <param name="realiveId">実況ＩＤ</param>
        /// <returns>指定ＩＤの実況情報（存在しない場合は$null$）</returns>
        public RealiveInfo findRealiveInfo(string realiveId)
        {
            // Returns the first entry with the given Id in tree order, or null. Categories are
            // searched through their own findRealiveInfo.
            RealiveInfo found = null;
            foreach (RealiveInfo item in realiveList)
            {
                switch (item.dataType)
                {
                    case RealiveDataType.category:
                        {
                            found = item.findRealiveInfo(realiveId);
                        }
                        break;
                    case RealiveDataType.realive:
                        {
                            // string.Equals compares ordinally and is case-sensitive, so IDs must
                            // match exactly.
                            if (item.Id.Equals(realiveId))
                            {
                                found = item;
                            }
                        }
                        break;
                }

                if (found != null)
                {
                    break;
                }
            }
            return found;
        }
    }
}
