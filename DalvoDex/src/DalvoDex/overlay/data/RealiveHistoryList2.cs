/*
 * Extends the base history list with reading and writing for the format that begins at version
 * 4.0. saveHistory writes one history element per entry. loadFromFile4 reads the history file from
 * the startup directory and rebuilds the tree in the inherited historyList. Nested category
 * elements become parent RealiveHistory nodes, with history elements as their children. oldImport
 * then walks whatever historyList holds and saves a record file for each realive entry. The class
 * relies on inherited members for the file name, the supported versions, FileVersion and
 * optionInfo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.IO;
using DalvoDex.overlay.lib.data;
using DalvoDex.overlay.utils;
using DalvoDex.overlay.exception;

namespace DalvoDex.overlay.data
{
    /// <summary>
    /// 実況履歴ヘルパー
    /// </summary>
    public class RealiveHistoryList2 : RealiveHistoryList
    {
        /// <summary>
        /// The lowest file version this loader reads. A file declaring a smaller version makes
        /// loadFromFile4 stop after the root element, with nothing added to historyList.
        /// </summary>
        public static decimal newformat_version = 4.0M;

        public RealiveHistoryList2(OptionInfo optionInfo) : base(optionInfo)
        {
        }

        /// <summary>
        /// Writes one self-closing history element. The type attribute is written only for normal
        /// and melnelin, and tcnoteid only for melnelin, which matches what loadFromFile4 requires when
        /// reading back.
        /// </summary>
        internal override void saveHistory(RealiveHistory realiveHistory, XmlTextWriter writer)
        {
            writer.WriteStartElement("history");
            writer.WriteAttributeString("id", realiveHistory.historyId);
            writer.WriteAttributeString("filename", realiveHistory.historyFileName);
            writer.WriteAttributeString("name", realiveHistory.realiveInfo.RealiveName);
            // Any other realiveType writes no type attribute, and loadFromFile4 rejects such an
            // element with Code064 when it is read back.
            switch (realiveHistory.realiveInfo.realiveType)
            {
                case RealiveType.normal:
                    writer.WriteAttributeString("type", "normal");
                    break;
                case RealiveType.melnelin:
                    writer.WriteAttributeString("type", "melnelin");
                    writer.WriteAttributeString("tcnoteid", realiveHistory.realiveInfo.melneLinId);
                    break;
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Rebuilds the category tree from dalvodex_history.xml. categoryList works as a stack of
        /// open category elements, and each new history or category attaches to its last entry. A
        /// missing file returns with nothing loaded. Any structural error throws, and the reader is
        /// still closed by the finally block.
        /// </summary>
        public void loadFromFile4()
        {
            String value;
            String sversion;
            RealiveHistory hisElement = null;
            RealiveHistory cateElement = null;
            // The shared error state is cleared before loading, so errors from an earlier
            // operation do not carry over.
            ErrorInfo.Instance.ClearError();

            XmlTextReader reader = null;
            // elmCount is the nesting depth of the current element, with the root at 1. It rises
            // on each start tag and falls on each end tag or self-closing tag.
            int elmCount = 0;
            // categoryList is the stack of categories whose start tag has been read but whose end
            // has not. Its last entry is the innermost open category.
            List<RealiveHistory> categoryList = new List<RealiveHistory>();
            List<RealiveInfo> indexRealiveList = new List<RealiveInfo>();
            try
            {
                // The file name comes from the inherited history_file and is joined to the startup
                // directory with a backslash.
                string path = TenUtils.getStartupPath() + "\\" + history_file;
                if (!File.Exists(path))
                {
                    return;
                }
                reader = new XmlTextReader(path);
                // This Read happens before the loop, so the loop never sees the first node of the
                // file.
                reader.Read();

                while (reader.Read())
                {
                    switch (reader.NodeType)
                    {
                        case XmlNodeType.Element:
                            elmCount++;

                            // checkElement4 receives the depth and the number of open ancestor
                            // categories. The current element has not been pushed yet at this
                            // point, so only its ancestors are counted.
                            if (!checkElement4(reader, elmCount, categoryList.Count))
                            {
                                throw new TCException("実況履歴ファイル不正(Code001)");
                            }

                            if (reader.LocalName.Equals("historylist")) // 実況履歴リスト
                            {
                                sversion = reader.GetAttribute("version");
                                if (sversion != null && sversion.Length > 0)
                                {
                                    // The version is parsed with the invariant culture, so "4.0"
                                    // reads the same under any locale. Text that is not a number
                                    // makes decimal.Parse throw.
                                    FileVersion = decimal.Parse(sversion, System.Globalization.CultureInfo.InvariantCulture);
                                    if (FileVersion > file_version)
                                    {
                                        throw new TCException("未サポート実況履歴ファイル");
                                    }
                                    // For a version below 4.0, FileVersion is already set when
                                    // this returns, so a caller can tell from it that the file
                                    // uses an older format.
                                    if (FileVersion < newformat_version) // 4.0より小さいバージョンが来たら、
                                    {
                                        return;
                                    }
                                }
                                else
                                {
                                    // A root element without a version counts as the oldest
                                    // format, and loading stops with nothing read.
                                    FileVersion = file_version_1;
                                    return;
                                }
                            }
                            else if (reader.LocalName.Equals("category")) // 履歴カテゴリー
                            {
                                value = reader.GetAttribute("name");
                                // A name made only of whitespace is rejected the same way as a
                                // missing one.
                                if (value == null || value.Trim().Length == 0)
                                {
                                    throw new TCException("name不正");
                                }
                                // カテゴリ履歴データを生成
                                cateElement = new RealiveHistory(value, this);

                                // カテゴリリストに要素が存在するなら、親カテゴリにぶら下がるので、セットしておく
                                if (categoryList.Count > 0)
                                {
                                    // A nested category keeps a link to its enclosing category at
                                    // once. It is added to its parent's childs only when it
                                    // closes, which happens in the EndElement case or in the
                                    // self-closing branch.
                                    cateElement.category = categoryList[categoryList.Count - 1];
                                }
                                // The category becomes the innermost open category, so following
                                // histories and categories attach to it until its end tag pops it.
                                categoryList.Add(cateElement); // カテゴリリストに追加しておく。
                            }
                            else if (reader.LocalName.Equals("history")) // 実況履歴
                            {
                                // 履歴実体生成
                                hisElement = new RealiveHistory(this);

                                // id取得
                                value = reader.GetAttribute("id");
                                // The id, name and filename attributes are all required, and
                                // whitespace-only values are rejected.
                                if (value == null || value.Trim().Length == 0)
                                {
                                    throw new TCException("id不正");
                                }
                                hisElement.historyId = value;

                                // 実況名取得
                                value = reader.GetAttribute("name");
                                if (value == null || value.Trim().Length == 0)
                                {
                                    throw new TCException("name不正");
                                }
                                hisElement.realiveInfo = new RealiveInfo();
                                hisElement.realiveInfo.RealiveName = value;
                                // カテゴリリストに要素が存在するなら、親カテゴリにぶら下がるので、セットしておく
                                if (categoryList.Count > 0)
                                {
                                    // A history's parent is the innermost open category, or none
                                    // at the top level.
                                    hisElement.category = categoryList[categoryList.Count - 1];
                                }
                                // 実況パス取得
                                value = reader.GetAttribute("filename");
                                if (value == null || value.Trim().Length == 0)
                                {
                                    throw new TCException("filename不正");
                                }
                                hisElement.historyFileName = value;

                                // Type is mandatory in this format. Both a missing value and an
                                // unknown value throw a plain Exception, not a TCException, so a
                                // handler that catches only TCException does not catch them.
                                value = reader.GetAttribute("type");
                                if (value != null)
                                {
                                    if ("normal".Equals(value))
                                    {
                                        hisElement.realiveInfo.realiveType = RealiveType.normal;
                                    }
                                    else if ("melnelin".Equals(value))
                                    {
                                        hisElement.realiveInfo.realiveType = RealiveType.melnelin;
                                    }
                                    else
                                    {
                                        throw new Exception("実況履歴ファイル不正(Code063)");
                                    }
                                }
                                else
                                {
                                    throw new Exception("実況履歴ファイル不正(Code064)");
                                }
                                if (hisElement.realiveInfo.realiveType == RealiveType.melnelin)
                                {
                                    // MelneLinIDを取得
                                    value = reader.GetAttribute("tcnoteid");
                                    // tcnoteid must be present for a melnelin entry, but an empty
                                    // value is accepted.
                                    if (value == null)
                                    {
                                        throw new Exception("実況履歴ファイル不正(Code065)");
                                    }
                                    hisElement.realiveInfo.melneLinId = value;
                                }

                                // カテゴリリストに要素がなければ、まだカテゴリが決まっていないので、実況履歴にぶら下がる
                                if (categoryList.Count == 0)
                                {
                                    historyList.Add(hisElement);
                                }
                                else // カテゴリリストの最終要素にぶら下がる
                                {
                                    categoryList[categoryList.Count - 1].childs.Add(hisElement);
                                }
                            }

                            // A self-closing tag produces no EndElement node, so its closing work
                            // is done here. Without this, elmCount would stay one too deep and an
                            // empty category would stay open on the stack, capturing the elements
                            // that follow.
                            if (reader.IsEmptyElement) // カテゴリを表現するタグが空タグであった
                            {
                                elmCount--;
                                if (reader.LocalName.Equals("history"))
                                {
                                    hisElement = null;
                                }
                                else if (reader.LocalName.Equals("category"))
                                {
                                    // An empty category is popped right away and attached to its
                                    // parent category, or to historyList if it is at the top
                                    // level.
                                    cateElement = categoryList[categoryList.Count - 1];
                                    categoryList.Remove(cateElement);
                                    // カテゴリリストに要素がなければ、まだカテゴリが決まっていないので、実況履歴にぶら下がる
                                    if (categoryList.Count == 0)
                                    {
                                        historyList.Add(cateElement);
                                    }
                                    else // カテゴリリストの最終要素にぶら下がる
                                    {
                                        categoryList[categoryList.Count - 1].childs.Add(cateElement);
                                    }
                                }
                            }
                            break;
                        case XmlNodeType.EndElement:
                            // The end of historylist matches neither name, so for it only the
                            // depth is reduced.
                            if (reader.LocalName.Equals("history"))
                            {
                                hisElement = null;
                            }
                            else if (reader.LocalName.Equals("category"))
                            {
                                // Closing a category pops it from the stack and attaches it to the
                                // new innermost category, or to historyList once no category is
                                // open. For example, in historylist > category A > category B,
                                // closing B adds B to A's childs, and closing A adds A to
                                // historyList.
                                cateElement = categoryList[categoryList.Count - 1];
                                categoryList.Remove(cateElement);
                                // カテゴリリストに要素がなければ、まだカテゴリが決まっていないので、実況履歴にぶら下がる
                                if (categoryList.Count == 0)
                                {
                                    historyList.Add(cateElement);
                                }
                                else // カテゴリリストの最終要素にぶら下がる
                                {
                                    categoryList[categoryList.Count - 1].childs.Add(cateElement);
                                }
                            }
                            elmCount--;
                            break;
                    }
                }
            }
            finally
            {
                // The reader is closed on every exit path, including the early returns and any
                // throw.
                if (reader != null)
                {
                    reader.Close();
                }
            }
        }

        /// <summary>
        /// Accepts an element only where this format allows it. Depth 1 must be historylist. Any
        /// deeper element must be a history or category whose ancestors below the root are all
        /// categories, which means depth minus open categories equals 2. For example,
        /// historylist(1) &gt; category(2) &gt; history(3) has one open category, and 3 - 1 = 2, so
        /// it passes. Anything nested inside a history, such as historylist(1) &gt; history(2) &gt;
        /// x(3), gives 3 - 0 = 3 and fails.
        /// </summary>
        private bool checkElement4(XmlTextReader reader, int nCount, int categoryCount)
        {
            bool ischeckok = false;
            switch (nCount)
            {
                case 1: // 一行目
                    if (reader.LocalName.Equals("historylist"))
                    {
                        ischeckok = true;
                    }
                    break;
                case 2: // 二行目
                    if (reader.LocalName.Equals("category"))
                    {
                        ischeckok = true;
                    }
                    break;
            }
            if (!ischeckok) // カテゴリ階層から見た位置で判定
            {
                // At depth 1 a wrong root name gives 1 - 0 = 1, which matches no case, so it is
                // rejected.
                int subcount = nCount - categoryCount;
                switch (subcount)
                {
                    case 2:
                        if (reader.LocalName.Equals("history") || reader.LocalName.Equals("category"))
                        {
                            ischeckok = true;
                        }
                        break;
                }
            }
            return ischeckok;
        }

        /// <summary>
        /// Walks the top-level entries in order. Categories are descended into recursively, and
        /// each realive entry gets its record file saved.
        /// </summary>
        public void oldImport()
        {
            foreach (RealiveHistory his in historyList)
            {
                switch (his.dataType)
                {
                    case RealiveDataType.category:
                        oldImport(his);
                        break;
                    case RealiveDataType.realive:
                        setImportFile(his);
                        break;
                }
                // DoEvents lets the Windows Forms message loop process pending messages between
                // entries while the import runs.
                System.Windows.Forms.Application.DoEvents();
            }
        }
        /// <summary>
        /// Walks one category's children the same way as the top-level walk, to any depth.
        /// </summary>
        private void oldImport(RealiveHistory parentHistory)
        {
            foreach (RealiveHistory his in parentHistory.childs)
            {
                switch (his.dataType)
                {
                    case RealiveDataType.category:
                        oldImport(his);
                        break;
                    case RealiveDataType.realive:
                        setImportFile(his);
                        break;
                }
                System.Windows.Forms.Application.DoEvents();
            }
        }

        /// <summary>
        /// Chooses where an entry's record file goes and then saves it.
        /// </summary>
        private void setImportFile(RealiveHistory realiveHistory)
        {
            if (realiveHistory.fileList != null && realiveHistory.fileList.Count > 0)
            {
                // With a file list, the record file is recordInfo.xml in the directory of the
                // first listed file. For example, rec\a\log.dat gives rec\a\recordInfo.xml.
                FileInfo file = new FileInfo(realiveHistory.fileList[0]);
                realiveHistory.historyFileName = file.DirectoryName + @"\recordInfo.xml";
                realiveHistory.saveToFile();
            }
            else
            {
                // Without a file list, the name comes from the options, and the target directory
                // is created if it is missing before the save writes into it.
                realiveHistory.setHistoryFileName(optionInfo);
                FileInfo file = new FileInfo(realiveHistory.historyFileName);
                if (!file.Directory.Exists)
                {
                    file.Directory.Create();
                }
                realiveHistory.saveToFile();
            }
        }
    }
}
