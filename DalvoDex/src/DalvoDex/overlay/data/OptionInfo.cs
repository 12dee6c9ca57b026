/*
 * Holds the overlay's display, board, service, NG list, graph, filter and licence settings, and
 * moves them to and from one XML file in the startup folder. loadFromFile walks that file node by
 * node with XmlTextReader. It keeps a depth counter and one flag per open section, so checkElement
 * can reject a tag at the wrong depth and each setting branch can reject a tag outside its
 * section. FileSave writes the same tree back, always stamped as version 4.0, and saveToFile hands
 * the path and FileSave to FileUtils. Clone builds a copy on top of the constructor defaults, and
 * isModified compares two instances field by field. Values the file leaves out keep whatever the
 * object already held, so a freshly constructed instance is what gives them their defaults.
 */
using System;
using System.Collections.Generic;
using System.Text;

using System.Xml;
using System.IO;
using System.Resources;
using System.Windows.Forms;

using DalvoDex.overlay.utils;
using Quarivex.lib.lib2ch;
using DalvoDex.overlay.exception;
using System.Drawing;
using System.ComponentModel;

using evrolin.shareware;
using evrolin.shareware.data;

namespace DalvoDex.overlay.data
{
    // オプション情報
    [Serializable]
    public class OptionInfo
    {
        /// <summary>
        /// File name only. IsOptionFileExist, loadFromFile and saveToFile each join it to
        /// TenUtils.getStartupPath() with a backslash, so all three point at the same file.
        /// </summary>
        private const string option_file = "overlayoption.xml";
		public const string default_commentpath = @"\liveComment";

        /// <summary>
        /// Highest version the loader accepts. It is also the point from which Media2ch needs a
        /// boardtype attribute; files below it have a single Media2ch section, which is copied to
        /// the other board types.
        /// </summary>
        private readonly static decimal version_0400 = 4.0M;

        private readonly static decimal current_version = 4.0M;

        /// <summary>
        /// From this version on, a shareware element without a code must carry trialcode and
        /// trialparam. A loaded file must also end with either a parsed share code or a trial code.
        /// </summary>
        private readonly static decimal trialcode_version = 3.6M;

		/// <summary>
		/// Used as the default timeline interval for both Twitter and Media2ch. It is also the
		/// smallest total of interval plus range that the Twitter branch of the loader accepts.
		/// </summary>
		private const int default_twitter_interval = 5000;
        
        /// <summary>
        /// Text that FileSave writes into the version attribute. Parsed under the invariant culture
        /// it is 4.0, which equals version_0400, so the loader accepts its own output.
        /// </summary>
        private const string current_version_str = @"4.0";

        /// <summary>
        /// Same value as the constructor default and the loader's fallback for upDownViewTime, both
        /// of which write 2.5M as a literal instead of using this field.
        /// </summary>
        public readonly static decimal defalutUpdownViewTime = 2.5M;

		/// <summary>
		/// Attribute spellings for the four thread-select modes, shared by the loader and
		/// saveOption2ch so both sides use the same text. Matching is case-sensitive, because
		/// string.Equals compares ordinally.
		/// </summary>
		public const string threadselect_newest = @"newest";
		public const string threadselect_oldest = @"oldest";
		public const string threadselect_most = @"most";
		public const string threadselect_fewest = @"fewest";
        
        /// <summary>
        /// Result of parsing shareCode, filled only by loadFromFile and Clone. It is left out of
        /// serialization, so a deserialized instance has null here even when shareCode is set. The
        /// final check in loadFromFile treats null as no valid share code.
        /// </summary>
        [NonSerialized]
        public AnalyzeInfo shareCodeAnalyze = null;
        
        /// <summary>
        /// Font names and sizes for the three comment sizes. The loader keeps each size within 6 to
        /// 50 and falls back to 12, 20 or 28.
        /// </summary>
        public string smallFont { get; set; }
        public Decimal smallSize { get; set; }

        public string normalFont { get; set; }
        public Decimal normalSize { get; set; }

        public string largeFont { get; set; }
        public Decimal largeSize { get; set; }

        /// <summary>
        /// When loaded, commentColor must pass TenUtils.checkColor, commentSpeed is kept within 20
        /// to 500, and upDownViewTime is kept within 1 to 10.
        /// </summary>
        public string commentColor { get; set; }
        public bool commentShadow { get; set; }
        public Decimal commentSpeed { get; set; }
        public Decimal upDownViewTime { get; set; }
        /// <summary>
        /// commentAutoSave, commentPath and commentAutoDelete are neither written by FileSave nor
        /// read by loadFromFile. Only the constructor, Clone and isModified touch them, so after a
        /// reload they hold whatever the instance already had.
        /// </summary>
        public bool commentAutoSave { get; set; }
        public string commentPath { get; set; }
        public bool commentAutoDelete { get; set; }

        // 最新は4
        public decimal fileVersion { get; set; }

        /// <summary>
        /// One option set per board type. option2chnet starts null and is set only when a net
        /// section is loaded or assigned, while option2chsc and optionOpen2ch start with instances
        /// tagged with their own type.
        /// </summary>
        public Option2ch option2chnet { get; set; }
        public Option2ch option2chsc { get; set; }
        public Option2ch optionOpen2ch { get; set; }

        /// <summary>
        /// twitter, realive and optionNico are created by the constructor and the loader only
        /// changes their members. For that reason the loader, FileSave, Clone and isModified use
        /// them without null checks.
        /// </summary>
        public OptionTwitter twitter { get; set; }

        public OptionRealive realive { get; set; }

        public OptionNico optionNico { get; set; }

        /// <summary>
        /// NG entries in load order. The loader skips an entry that NGUtils.isNGSet reports for the
        /// list as it stands at that point.
        /// </summary>
        public List<NGInfo> ngList { get; set; }

        public GraphViewOption graphViewOption { get; set; }

        /// <summary>
        /// shareCode holds the code attribute of the shareware element. During a load, isShareWare
        /// becomes true only when ShareCodeUtils.shareCodeAnalyze returns without throwing.
        /// </summary>
        public string shareCode { get; set; }
        public bool isShareWare { get; set; }

        /// <summary>
        /// trialParam is -1 when no parameter was read; a value that was read lies between 10001
        /// and 65535. trialDate is set only by CodeLogic.getTrialDate during a load, or by FileSave
        /// when it starts a new trial.
        /// </summary>
        public string trialCode { get; set; }
        public int trialParam { get; set; }
        public DateTime trialDate { get; set; }

        // オプションファイルが読めたか
        public bool isLoadFile { get; set; }

        /// <summary>
        /// Each filter is a used flag plus its settings. The settings object or list is expected to
        /// be non-null whenever the flag is true, and Clone and FileSave rely on that without
        /// checking.
        /// </summary>
        public bool isCountFilter { get; set; }
        public PenaltyOut countFilter { get; set; }

        public bool isCommentFilter { get; set; }
        public PenaltyOut commentFilter { get; set; }

        public bool isCommandFilter { get; set; }
        public List<PenaltyOut> commandFilterList { get; set; }

        /// <summary>
        /// Sets every value the loader may fall back on. loadFromFile does not reset fields itself,
        /// so these defaults are what remain for any element the file leaves out.
        /// </summary>
        public OptionInfo()
        {
            // 規定値設定
            this.smallFont = "ＭＳ Ｐゴシック";
            // All three sizes start with the same font name. Their sizes of 12, 20 and 28 match
            // the loader's fallbacks for sizes that are out of range or unreadable.
            this.smallSize = 12;

            this.normalFont = "ＭＳ Ｐゴシック";
            this.normalSize = 20;

            this.largeFont = "ＭＳ Ｐゴシック";
            this.largeSize = 28;

            // 100 is also the loader's fallback when a rate lies outside 20 to 500.
            this.commentSpeed = 100;

            this.upDownViewTime = 2.5M;

            this.commentAutoSave = false;
            this.commentPath = null;
            this.commentAutoDelete = false;


            this.twitter = new OptionTwitter();

            this.optionNico = new OptionNico();

            this.realive = new OptionRealive();

            // Starts at 4, so an instance that never loads a file follows the current-version
            // rules.
            this.fileVersion = 4;

            // net has no default instance. option2ch(Board2chType.net) returns null until a net
            // section is loaded or assigned, and while it stays null FileSave writes no net
            // section.
            this.option2chnet = null;

            // open and sc each get an empty option set tagged with its board type, so they are
            // usable even when the file has no section for them.
            this.optionOpen2ch = new Option2ch();
            this.optionOpen2ch.boardType = Board2chType.open;

            this.option2chsc = new Option2ch();
            this.option2chsc.boardType = Board2chType.sc;

            this.commentColor = "white";

            this.commentShadow = false;

            this.ngList = new List<NGInfo>();

            this.graphViewOption = new GraphViewOption();

            this.shareCode = null;
            this.shareCodeAnalyze = null;
            this.isShareWare = false;

            this.isCommandFilter = false;
            this.isCommentFilter = false;
            this.isCountFilter = false;

            // Filter settings stay null until the loader finds the matching element with used set
            // to true.
            this.commentFilter = null;
            this.countFilter = null;
            this.commandFilterList = null;

            // トライアル系
            this.trialCode = null;
            // -1 marks that no trial parameter is present. loadFromFile computes trialDate only
            // when trialParam is not -1.
            this.trialParam = -1;
        }


        /// <summary>
        /// ファイルの存在を確認
        /// </summary>
        /// <returns></returns>
        public bool IsOptionFileExist()
        {
            // オプションファイルの存在を確認
            string stDB = TenUtils.getStartupPath() + @"\" + option_file;

            // Only reports whether the file exists; it does not check that the file can be read or
            // parsed.
            return File.Exists(stDB);
        }


        /// <summary>
        /// オプション情報のファイル読み込み
        /// </summary>
        public void loadFromFile()
        {
            // attr and value are reused by every branch for the attribute just read, so neither
            // holds anything across elements.
            string attr;
            string value;

            // One flag per section. Each is set on the section's start tag and cleared on its end
            // tag, or at once for an empty tag. Setting branches refuse to run unless their
            // section flag is set.
            bool isView = false;
            bool isMedia = false;
            bool isNGList = false;
            bool isGraphView = false;
            bool isPenalty = false;

            // The Media2ch option set being filled at the moment. Category elements and, through
            // them, Board elements attach to it.
            Option2ch option2ch = null;
            ErrorInfo.Instance.ClearError();

            // Cleared first, so an exception thrown before the reader exists leaves it false.
            this.isLoadFile = false;

            XmlTextReader reader = null;

            // The Category opened most recently. Board elements are added to its boardList.
            Board2chInfo board = null;

            int nCount = 0;

            // Holds each commandFilter while it is being built, until it is added to
            // commandFilterList.
            PenaltyOut commandFilter = null;

            try
            {
                // オプションファイルを読み出す

                string stFileName = TenUtils.getStartupPath() + @"\" + option_file;

                // The reader and the file it opens are released in the finally block, whatever
                // happens during parsing.
                reader = new XmlTextReader(stFileName);
                // With no resolver, DTDs and external entities that the file refers to are not
                // fetched.
                reader.XmlResolver = null;
                // 最初のノードを空読み
                reader.Read();

                // The skipped first node is expected to be the XML declaration that FileSave
                // writes. If a file starts directly with PlayerOption, that element is lost to the
                // skipped read, the next section is counted at depth 1, and checkElement rejects
                // it.
                while (reader.Read())
                {
                    // Only element and end-element nodes matter here. Whitespace, comments and
                    // text between tags are read and ignored.
                    if (reader.NodeType == XmlNodeType.Element)                     // <xxxx ... />
                    {
                        // nCount tracks nesting depth: it rises on every start element and falls
                        // on every end element or empty element. checkElement relies on it to
                        // accept each tag name only at its expected depth, for example "Board"
                        // only at depth 5.
                        nCount++;

                        // Any tag at an unexpected depth, or any unknown tag, rejects the whole
                        // file. A new element must be added to checkElement at its depth as well
                        // as handled below.
                        if (!checkElement(reader, nCount))
                        {
                            // Any exception leaves the method through the finally block. Fields
                            // set by earlier elements keep their new values, and fields for later
                            // elements keep their old ones.
                            throw new TCException("オプションファイル不正(Code001)");
                        }


                        //
                        // プレイヤーオプション
                        //-------------------------------------
                        if (reader.LocalName.Equals("PlayerOption"))
                        {
                            // The version attribute is parsed before any section is read, because
                            // later branches compare fileVersion against 4.0 and 3.6. A file
                            // without the attribute counts as 4.0.
                            value = reader.GetAttribute("version");
                            if (value != null && value.Length > 0)
                            {
                                // The invariant culture reads 3.6 with a dot whatever the
                                // machine's locale. Text that is not a number makes Decimal.Parse
                                // throw a FormatException, which leaves the method as it is and is
                                // not turned into a TCException.
                                this.fileVersion = Decimal.Parse(value, System.Globalization.CultureInfo.InvariantCulture);
                                // Files newer than 4.0 are refused, so that fields this reader
                                // does not know about are never read.
                                if (this.fileVersion > version_0400)
                                {
                                    throw new TCException("未サポートオプションファイル");
                                }
                            }
                            else
                            {
                                // A missing or empty version counts as 4.0, so such a file must
                                // give every Media2ch a boardtype.
                                this.fileVersion = version_0400;
                            }
                        }

                        //
                        // ビュー用オプション
                        //-------------------------------------
                        if (reader.LocalName.Equals("ViewOption"))
                        {
                            // ViewOption only opens the section. Its settings are children handled
                            // by the branches below.
                            isView = true;
                        }
                        //
                        //フォント設定
                        //-------------------------------------
                        else if (reader.LocalName.Equals("Font"))
                        {
                            // Font is rejected unless ViewOption is open; checkElement has already
                            // made sure the depth is 3.
                            if (!isView)
                            {
                                throw new TCException("オプションファイル不正(Code011)");
                            }

                            // A type other than small, normal or large is ignored without an
                            // error.
                            attr = reader.GetAttribute("type");

                            if ("small".Equals(attr))
                            {
                                // 小さい文字
                                this.smallFont = reader.GetAttribute("name");

                                // The name is stored before the size is checked, so a rejected
                                // size still leaves the new font name in place.
                                value = reader.GetAttribute("size");
                                try
                                {
                                    // Decimal.Parse here uses the current culture, unlike the
                                    // version attribute, and FileSave also writes sizes in the
                                    // current culture. For example, size 72 is over 50 and becomes
                                    // 12, and a missing size makes Decimal.Parse throw on null,
                                    // which also gives 12.
                                    this.smallSize = Decimal.Parse(value);

                                    // Sizes outside 6 to 50, and sizes that cannot be parsed, fall
                                    // back to the constructor default of 12 instead of failing the
                                    // load. normal and large behave the same way, with 20 and 28.
                                    if (this.smallSize < 6 || this.smallSize > 50)
                                    {
                                        this.smallSize = 12;
                                    }
                                }
                                catch (Exception)
                                {
                                    this.smallSize = 12;
                                }
                            }
                            else if ("normal".Equals(attr))
                            {
                                // 大きい(普通)文字
                                this.normalFont = reader.GetAttribute("name");

                                value = reader.GetAttribute("size");
                                try
                                {
                                    // Same rules as for small. For example, size 4 is under 6 and
                                    // becomes 20.
                                    this.normalSize = Decimal.Parse(value);

                                    if (this.normalSize < 6 || this.normalSize > 50)
                                    {
                                        this.normalSize = 20;
                                    }

                                }
                                catch (Exception)
                                {
                                    this.normalSize = 20;
                                }
                            }
                            else if ("large".Equals(attr))
                            {
                                // 超大き枠
                                this.largeFont = reader.GetAttribute("name");

                                value = reader.GetAttribute("size");
                                try
                                {
                                    // Same rules again, with 28 as the fallback. A size of exactly
                                    // 50 is still kept.
                                    this.largeSize = Decimal.Parse(value);

                                    if (this.largeSize < 6 || this.largeSize > 50)
                                    {
                                        this.largeSize = 28;
                                    }
                                }
                                catch (Exception)
                                {
                                    this.largeSize = 28;
                                }
                            }
                        }
                        //
                        // コメンスピード
                        //-------------------------------------
                        else if (reader.LocalName.Equals("CommentSpeed"))
                        {
                            if (!isView)
                            {
                                throw new TCException("オプションファイル不正(Code021)");
                            }

                            value = reader.GetAttribute("rate");
                            try
                            {
                                // For example, rate 600 or a missing rate gives 100, while 20 and
                                // 500 themselves are kept.
                                this.commentSpeed = Decimal.Parse(value);

                                // The rate must be between 20 and 500; anything else falls back to
                                // 100.
                                if (this.commentSpeed < 20 || this.commentSpeed > 500)
                                {
                                    this.commentSpeed = 100;
                                }
                            }
                            catch (Exception)
                            {
                                this.commentSpeed = 100;
                            }
                        }
                        //
                        // コメント段の表示時間
                        //-------------------------------------
                        else if (reader.LocalName.Equals("UpDownViewTime"))
                        {
                            if (!isView)
                            {
                                throw new TCException("オプションファイル不正(Code031)");
                            }

                            value = reader.GetAttribute("time");
                            try
                            {
                                // time is a decimal, so 0.5 falls back to 2.5 while 1.5 is kept. A
                                // missing attribute makes Decimal.Parse throw, which ends the load
                                // with Code032.
                                this.upDownViewTime = Decimal.Parse(value);

                                // A time outside 1 to 10 is replaced with 2.5, but a value that
                                // cannot be parsed fails the load. This differs from the font and
                                // speed branches.
                                if (this.upDownViewTime < 1 || this.upDownViewTime > 10)
                                {
                                    this.upDownViewTime = 2.5M;
                                }
                            }
                            catch (Exception)
                            {
                                throw new TCException("オプションファイル不正(Code032)");
                            }
                        }
                        //
                        // コメントの色
                        //-------------------------------------
                        else if (reader.LocalName.Equals("CommentColor"))
                        {
                            if (!isView)
                            {
                                throw new TCException("オプションファイル不正(Code041)");
                            }

                            // Once TenUtils.checkColor accepts the value, it is stored as the
                            // exact text written in the file.
                            value = reader.GetAttribute("value");

                            if (!TenUtils.checkColor(value))
                            {
                                throw new TCException("オプションファイル不正(Code042)");
                            }

                            this.commentColor = value;
                        }
                        //
                        // コメント色に影を付ける
                        //-------------------------------------
                        else if (reader.LocalName.Equals("CommentShadow"))
                        {
                            if (!isView)
                            {
                                throw new TCException("オプションファイル不正(Code051)");
                            }


                            value = reader.GetAttribute("value");
                            try
                            {
                                // Boolean.Parse accepts True or False in any letter case, which is
                                // what bool.ToString writes in FileSave. A missing value or any
                                // other text ends the load with Code052.
                                this.commentShadow = Boolean.Parse(value);
                            }
                            catch (Exception)
                            {
                                throw new TCException("オプションファイル不正(Code052)");
                            }
                        }

                        //
                        // RMP用オプション
                        //-------------------------------------
                        else if (reader.LocalName.Equals("LiveMedia"))
                        {
                            // LiveMedia only opens the section that holds Media2ch, Twitter,
                            // Niconico, LiveInfo, Comment and AsciiArtView.
                            isMedia = true;
                        }
                        //
                        // 2chオプション
                        //-------------------------------------
                        else if (reader.LocalName.Equals("Media2ch"))
                        {
                            if (!isMedia)
                            {
                                throw new TCException("オプションファイル不正(Code061)");
                            }

                            // A new instance replaces the chosen field outright, so a duplicate
                            // Media2ch with the same boardtype keeps only the last one read.
                            option2ch = new Option2ch();

                            // From version 4.0 on, boardtype says which of the three board options
                            // this section replaces. Before that, every section is the "net" one.
                            if (this.fileVersion >= version_0400)
                            {
                                value = reader.GetAttribute("boardtype");
                                if (value == null)
                                {
                                    throw new TCException("オプションファイル不正(Code063)");
                                }

                                if ("net".Equals(value))
                                {
                                    option2ch.boardType = Board2chType.net;
                                    // The field is replaced before the attributes are read. If a
                                    // later attribute throws, the field is left holding a partly
                                    // filled option set.
                                    this.option2chnet = option2ch;
                                }
                                else if ("open".Equals(value))
                                {
                                    option2ch.boardType = Board2chType.open;
                                    this.optionOpen2ch = option2ch;

                                }
                                else if ("sc".Equals(value))
                                {
                                    option2ch.boardType = Board2chType.sc;
                                    this.option2chsc = option2ch;
                                }
                                else
                                {
                                    throw new TCException("オプションファイル不正(Code064)");
                                }
                            }
                            else
                            {
                                option2ch.boardType = Board2chType.net;
                                this.option2chnet = option2ch;
                            }



                            value = reader.GetAttribute("nextRes");
                            try
                            {
                                // A missing or non-numeric nextRes becomes 900, and no range check
                                // is applied.
                                option2ch.nextListViewPos = int.Parse(value);
                            }
                            catch (Exception)
                            {
                                option2ch.nextListViewPos = 900;
                            }


                            value = reader.GetAttribute("interval");
                            try
                            {
                                // Unlike the Twitter branch, interval and range here are not
                                // checked against a minimum total, so any integer is kept.
                                option2ch.TimeLineInterval = int.Parse(value);
                            }
                            catch (Exception)
                            {
                                option2ch.TimeLineInterval = default_twitter_interval;
                            }

                            value = reader.GetAttribute("range");
                            try
                            {
                                // A missing or unreadable range becomes 0.
                                option2ch.TimeLineRange = int.Parse(value);
                            }
                            catch (Exception)
                            {
                                option2ch.TimeLineRange = 0;
                            }



                            attr = reader.GetAttribute("selectBoard");
                            try
                            {
                                // A missing selectBoard reads as false. saveOption2ch writes
                                // Category and Board children only when this flag is true, so for
                                // files this class wrote, loaded boards appear only with the flag
                                // set.
                                option2ch.viewSelectBoard = Boolean.Parse(attr);
                            }
                            catch (Exception)
                            {
                                option2ch.viewSelectBoard = false;
                            }
							
							// A missing autoSelectMode means none, but a missing silentSelectMode
							// means newest. An unknown value in either one fails the load.
							attr = reader.GetAttribute("autoSelectMode");
							if(attr == null)
							{
								option2ch.autoThreadSelectMode = AutoThreadSelectMode.none;
							}
							else
							{
								if(threadselect_newest.Equals(attr))
								{
									option2ch.autoThreadSelectMode = AutoThreadSelectMode.newest;
								}
								else if(threadselect_oldest.Equals(attr))
								{
									option2ch.autoThreadSelectMode = AutoThreadSelectMode.oldest;
								}
								else if(threadselect_most.Equals(attr))
								{
									option2ch.autoThreadSelectMode = AutoThreadSelectMode.most;
								}
								else if(threadselect_fewest.Equals(attr))
								{
									option2ch.autoThreadSelectMode = AutoThreadSelectMode.fewest;
								}
								else
								{
	                                throw new TCException("オプションファイル不正(Code062)");
								}
							}
							
							attr = reader.GetAttribute("silentSelectMode");
							if(attr == null)
							{
								option2ch.silentSelectMode = AutoThreadSelectMode.newest;
							}
							else
							{
								if(threadselect_newest.Equals(attr))
								{
									option2ch.silentSelectMode = AutoThreadSelectMode.newest;
								}
								else if(threadselect_oldest.Equals(attr))
								{
									option2ch.silentSelectMode = AutoThreadSelectMode.oldest;
								}
								else if(threadselect_most.Equals(attr))
								{
									option2ch.silentSelectMode = AutoThreadSelectMode.most;
								}
								else if(threadselect_fewest.Equals(attr))
								{
									option2ch.silentSelectMode = AutoThreadSelectMode.fewest;
								}
								else
								{
	                                throw new TCException("オプションファイル不正(Code062)");
								}
							}
							
                        }

                        //
                        // Twitter
                        //-------------------------------------
                        else if (reader.LocalName.Equals("Twitter"))
                        {
                            if (!isMedia)
                            {
                                throw new TCException("オプションファイル不正(Code071)");
                            }

                            value = reader.GetAttribute("isMyTwitter");

                            try
                            {
                                // An empty or missing isMyTwitter counts as false. Only a value
                                // that is present and that Boolean.Parse rejects ends the load
                                // with Code072.
                                if (value == null || value.Length == 0)
                                {
                                    this.twitter.isMyTwitter = false;
                                }
                                else
                                {
                                    this.twitter.isMyTwitter = Boolean.Parse(value);
                                }
                            }
                            catch (Exception)
                            {
                                throw new TCException("オプションファイル不正(Code072)");
                            }

                            // The consumer key and secret are read only when isMyTwitter is true.
                            // Otherwise the values already held by the twitter object stay
                            // unchanged.
                            if (this.twitter.isMyTwitter)
                            {
                                // When isMyTwitter is false, any consumerkey and consumersecret
                                // attributes in the file are ignored.
                                this.twitter.consumerKey = reader.GetAttribute("consumerkey");
                                this.twitter.consumerSecret = reader.GetAttribute("consumersecret");
                            }

                            // The access token and secret are always taken from the file, so a
                            // missing attribute sets them to null.
                            this.twitter.accessToken = reader.GetAttribute("accesstoken");
                            this.twitter.accessTokenSecret = reader.GetAttribute("accesstokensecret");

                            value = reader.GetAttribute("interval");
                            try
                            {
                                // interval falls back to 5000 and range to 0, each on its own,
                                // before the total check below.
                                this.twitter.TimeLineInterval = int.Parse(value);
                            }
                            catch (Exception)
                            {
                                this.twitter.TimeLineInterval = default_twitter_interval;
                            }

                            value = reader.GetAttribute("range");
                            try
                            {
                                this.twitter.TimeLineRange = int.Parse(value);
                            }
                            catch (Exception)
                            {
                                this.twitter.TimeLineRange = 0;
                            }

                            // Interval and range are summed and compared as one total. If the
                            // total is under 5000, both are reset. For example, interval 3000 with
                            // range 1000 gives 4000, which becomes interval 5000 and range 0.
                            int nMili = this.twitter.TimeLineInterval + this.twitter.TimeLineRange;
                            if (nMili < default_twitter_interval)
                            {
                                this.twitter.TimeLineInterval = default_twitter_interval;
                                this.twitter.TimeLineRange = 0;
                            }
                        }
                        //
                        // Niconico
                        //-------------------------------------
                        else if (reader.LocalName.Equals("Niconico"))
                        {
                            if (!isMedia)
                            {
                                throw new TCException("オプションファイル不正(Code081)");
                            }

                            // Both values are overwritten with the attribute values, which are
                            // null when the attributes are missing.
                            this.optionNico.loginMailAddress = reader.GetAttribute("loginMailAddress");
                            this.optionNico.password = reader.GetAttribute("password");
                        }

                        //
                        // Live情報
                        //-------------------------------------
                        else if (reader.LocalName.Equals("LiveInfo"))
                        {
                            if (!isMedia)
                            {
                                throw new TCException("オプションファイル不正(Code091)");
                            }

                            value = reader.GetAttribute("countdown");

                            // Values that cannot be parsed are ignored here, so the OptionRealive
                            // values already held are kept.
                            try
                            {
                                this.realive.CountDownInterval = int.Parse(value);
                            }
                            catch (Exception)
                            {
                            }

                            // commentlimit follows the same rule as countdown: a value that cannot
                            // be parsed keeps the number already held.
                            value = reader.GetAttribute("commentlimit");

                            try
                            {
                                this.realive.CommentListboxLimit = int.Parse(value);
                            }
                            catch (Exception)
                            {
                            }
                        }
                        //
                        // コメント記録設定
                        //-------------------------------------
                        else if (reader.LocalName.Equals("Comment"))
                        {
                            if (!isMedia)
                            {
                                throw new TCException("オプションファイル不正(Code101)");
                            }

                            value = reader.GetAttribute("filesize");

                            try
                            {
                                // filesize keeps the existing value when it cannot be read, but
                                // path is always overwritten and becomes null when missing.
                                this.realive.LiveCommentFileSize = int.Parse(value);
                            }
                            catch (Exception)
                            {
                            }

                            this.realive.LiveCommentPath = reader.GetAttribute("path");

                        }
                        //
                        // AA設定
                        //-------------------------------------
                        else if (reader.LocalName.Equals("AsciiArtView"))
                        {
                            if (!isMedia)
                            {
                                throw new TCException("オプションファイル不正(Code111)");
                            }

                            value = reader.GetAttribute("sethidden");

                            try
                            {
                                // sethidden and AACount follow the LiveInfo rule and keep their
                                // old values when they cannot be parsed, while AAChar is always
                                // replaced.
                                this.realive.NotVisibleAAFlag = bool.Parse(value);
                            }
                            catch (Exception)
                            {
                            }

                            this.realive.AAChars = reader.GetAttribute("AAChar");

                            value = reader.GetAttribute("AACount");

                            try
                            {
                                this.realive.LeastAACharCount = int.Parse(value);
                            }
                            catch (Exception)
                            {
                            }

                        }
                        //
                        // カテゴリー
                        //-------------------------------------
                        else if (reader.LocalName.Equals("Category"))
                        {
                            if (!isMedia)
                            {
                                throw new TCException("オプションファイル不正(Code121)");
                            }

                            // Category attaches to the current option2ch, so it depends on being
                            // nested inside a Media2ch, at depth 4. board becomes the target for
                            // the Board elements that follow.
                            attr = reader.GetAttribute("name");
                            // The name must contain non-whitespace text, but it is stored without
                            // trimming.
                            if (attr == null || attr.Trim().Length == 0)
                            {
                                throw new TCException("オプションファイル不正(Code122)");
                            }

                            board = new Board2chInfo(attr);
                            // Categories are appended, so selectList keeps the order of the
                            // Category elements in the file.
                            option2ch.selectList.Add(board);
                        }
                        //
                        // 板
                        //-------------------------------------
                        else if (reader.LocalName.Equals("Board"))
                        {
                            if (!isMedia)
                            {
                                throw new TCException("オプションファイル不正(Code131)");
                            }

                            // A Board must come inside a Category; board is set back to null when
                            // that Category closes.
                            if (board == null)
                            {
                                throw new TCException("オプションファイル不正(Code132)");
                            }

                            // The board's name and url are taken as written, null when missing.
                            // The board takes its board type from the enclosing Media2ch.
                            string name = reader.GetAttribute("name");
                            string url = reader.GetAttribute("url");

                            Board2chInfo temp = new Board2chInfo(name, url, option2ch.boardType);
                            board.boardList.Add(temp);
                        }
                        //
                        // 非表示リスト
                        //-------------------------------------
                        else if (reader.LocalName.Equals("NGList"))
                        {
                            // NGList only opens the section for NGInfo entries.
                            isNGList = true;
                        }
                        else if (reader.LocalName.Equals("NGInfo"))
                        {
                            if (!isNGList)
                            {
                                throw new TCException("オプションファイル不正(Code141)");
                            }
                            NGInfo ngInfo = new NGInfo();

                            // Ver3.6以降、非公開リストのデータタイプを追加
                            attr = reader.GetAttribute("type");
                            // type is required and must be exactly id or comment, letter case
                            // included.
                            if ("id".Equals(attr))
                            {
                                ngInfo.ngType = NGInfoType.id;
                            }
                            else if ("comment".Equals(attr))
                            {
                                ngInfo.ngType = NGInfoType.comment;
                            }
                            else
                            {
                                throw new TCException("オプションファイル不正(Code142)");
                            }

                            // text must contain non-whitespace characters but is stored untrimmed,
                            // so leading and trailing spaces stay part of the entry.
                            ngInfo.text = reader.GetAttribute("text");
                            if (ngInfo.text == null || ngInfo.text.Trim().Length == 0)
                            {
                                throw new TCException("オプションファイル不正(Code143)");
                            }


                            value = reader.GetAttribute("regexp");

                            try
                            {
                                // regexp is required. Boolean.Parse throws on a missing attribute,
                                // and that ends the load with Code144.
                                ngInfo.isRegExp = Boolean.Parse(value);
                            }
                            catch (Exception)
                            {
                                throw new TCException("オプションファイル不正(Code144)");
                            }

                            // Entries for which NGUtils.isNGSet returns true are skipped, so they
                            // are not added to the list a second time.
                            if (!NGUtils.isNGSet(ngInfo,this.ngList))
                            {
                                this.ngList.Add(ngInfo);
                            }

                        }
                        else if (reader.LocalName.Equals("commentGraph"))
                        {
                            // isGraphView is set by the second chain further down, after this
                            // chain has already run for the graphViewOption element. The graph
                            // children come later in the file, so they find the flag already set.
                            if (!isGraphView)
                            {
                                throw new TCException("オプションファイル不正(Code151)");
                            }

                            value = reader.GetAttribute("color");

                            if (!TenUtils.checkColor(value))
                            {
                                throw new TCException("オプションファイル不正(Code152)");
                            }

                            // The colour text is stored once TenUtils.checkColor accepts it.
                            this.graphViewOption.commentGraphColor = value;
                        }
                        else if (reader.LocalName.Equals("timeLineGraph"))
                        {
                            if (!isGraphView)
                            {
                                throw new TCException("オプションファイル不正(Code161)");
                            }

                            value = reader.GetAttribute("view");
                            try
                            {
                                // view is required. The bare catch turns any parse failure, a
                                // missing attribute included, into Code162.
                                this.graphViewOption.isTimeLine = Boolean.Parse(value);
                            }
                            catch
                            {
                                throw new TCException("オプションファイル不正(Code162)");
                            }


                            value = reader.GetAttribute("color");

                            if (!TenUtils.checkColor(value))
                            {
                                throw new TCException("オプションファイル不正(Code163)");
                            }

                            this.graphViewOption.timeLineColor = value;
                        }
                        else if (reader.LocalName.Equals("sumGraph"))
                        {
                            if (!isGraphView)
                            {
                                throw new TCException("オプションファイル不正(Code171)");
                            }

                            value = reader.GetAttribute("view");
                            try
                            {
                                // sumGraph follows the same rules as timeLineGraph, reporting
                                // Code172 and Code173.
                                this.graphViewOption.isSumGraph = Boolean.Parse(value);
                            }
                            catch
                            {
                                throw new TCException("オプションファイル不正(Code172)");
                            }


                            value = reader.GetAttribute("color");

                            if (!TenUtils.checkColor(value))
                            {
                                throw new TCException("オプションファイル不正(Code173)");
                            }

                            this.graphViewOption.sumGraphColor = value;
                        }
                        else if (reader.LocalName.Equals("liveGraphOption"))
                        {
                            if (!isGraphView)
                            {
                                throw new TCException("オプションファイル不正(Code181)");
                            }

                            value = reader.GetAttribute("mode");

                            // Only realtime and all are accepted. all maps to
                            // LiveChartViewEnum.allview, which FileSave turns back into all.
                            if ("realtime".Equals(value))
                            {
                                this.graphViewOption.chartViewMode = LiveChartViewEnum.realtime;
                            }
                            else if ("all".Equals(value))
                            {
                                this.graphViewOption.chartViewMode = LiveChartViewEnum.allview;
                            }
                            else
                            {
                                throw new TCException("オプションファイル不正(Code182)");
                            }

                            value = reader.GetAttribute("range");

                            try
                            {
                                // For example, range 30 is stored. 0 or 61 throws Code183, which
                                // the catch turns into Code184, and a missing range also ends as
                                // Code184 because int.Parse fails.
                                int range = int.Parse(value);
                                // The range must be between 1 and 60. The TCException thrown here
                                // is caught by the surrounding catch and comes out as Code184.
                                if (range < 1 || range > 60)
                                {
                                    throw new TCException("オプションファイル不正(Code183)");
                                }

                                this.graphViewOption.liveGraphViewRange = range;
                            }
                            catch
                            {
                                throw new TCException("オプションファイル不正(Code184)");
                            }

                            try
                            {
                                // The interval is optional, and when it is absent
                                // graphViewInterval keeps its current value. When present it must
                                // be between 1 and 60; a value out of range is reported as
                                // Code186, because the catch rewraps the exception.
                                value = reader.GetAttribute("interval");
                                if (value != null)
                                {
                                    // This Decimal.Parse uses the current culture, the same
                                    // culture in which FileSave writes the interval. For example,
                                    // 0.5 is below 1 and ends the load with Code186.
                                    decimal interval = Decimal.Parse(value);
                                    if (interval < 1 || interval > 60)
                                    {
                                        throw new TCException("オプションファイル不正(Code185)");
                                    }

                                    this.graphViewOption.graphViewInterval = interval;
                                }
                            }
                            catch
                            {
                                throw new TCException("オプションファイル不正(Code186)");
                            }
                        }
                        else if (reader.LocalName.Equals("shareware"))
                        {
                            // shareCode is replaced by every shareware element, and
                            // shareCodeAnalyze stays cleared until the new code parses.
                            shareCode = reader.GetAttribute("code");
                            shareCodeAnalyze = null;

                            // シェアウェア製品
                            if (shareCode != null)
                            {
                                try
                                {
                                    // Any exception while parsing the code drops the share code
                                    // entirely. FileSave then writes a trial element in place of
                                    // the code.
                                    this.shareCodeAnalyze = ShareCodeUtils.shareCodeAnalyze(shareCode);
                                    this.isShareWare = true;
                                }
                                catch
                                {
                                    this.shareCodeAnalyze = null;
                                    this.shareCode = null;
                                    this.isShareWare = false;
                                }
                            }
                            // 試用版
                            else
                            {
                                // v3.6ベータ版以降の試用版フォーマットを使用している
                                this.trialCode = reader.GetAttribute("trialcode");
                                // From version 3.6 on, both trialcode and trialparam are required.
                                // Older files may leave them out.
                                if (trialCode == null || trialCode.Length == 0)
                                {
                                    // Before 3.6, a missing trialcode is allowed and leaves
                                    // trialCode null, or empty when the attribute is present but
                                    // empty.
                                    if (fileVersion >= trialcode_version)
                                    {
                                        throw new TCException("オプションファイル不正(Code231)");
                                    }
                                }

                                value = reader.GetAttribute("trialparam");
                                if (value == null || value.Length == 0)
                                {
                                    // -1 is set before the version check, so an older file without
                                    // trialparam gets the no-parameter marker.
                                    this.trialParam = -1;
                                    if (fileVersion >= trialcode_version)
                                    {
                                        throw new TCException("オプションファイル不正(Code232)");
                                    }
                                }
                                else
                                {
                                    // For example, trialparam 12345 is kept, 500 or 70000 ends the
                                    // load with Code234, and text such as abc ends it with
                                    // Code233.
                                    try
                                    {
                                        this.trialParam = int.Parse(value);
                                    }
                                    catch
                                    {
                                        throw new TCException("オプションファイル不正(Code233)");
                                    }
                                    // trialParam must fall between 10001 and 65535.
                                    if (this.trialParam < 10001 ||
                                        this.trialParam > 65535)
                                    {
                                        throw new TCException("オプションファイル不正(Code234)");
                                    }
                                }

                                // トライアルコードが適切 ＆ partnerIDが記述されている場合はトライアル日付を算出
                                if (this.trialParam != -1 && this.trialCode != null)
                                {

                                    // The date is derived from trialCode and trialParam by
                                    // CodeLogic and is not stored in the file; FileSave writes
                                    // only the code and the parameter.
                                    CodeLogic code = new CodeLogic();

                                    this.trialDate = code.getTrialDate(this.trialCode, this.trialParam);
                                }
                            }
                        }
                        else if (reader.LocalName.Equals("penaltyOutOption"))
                        {
                            // penaltyOutOption only opens the section for the three filter
                            // elements.
                            isPenalty = true;
                        }
                        else if (reader.LocalName.Equals("countFilter"))
                        {
                            if (!isPenalty)
                            {
                                throw new TCException("オプションファイル不正(Code191)");
                            }


                            value = reader.GetAttribute("used");
                            try
                            {
                                // used is required. A missing or unreadable value ends the load
                                // with Code192, even for a filter that would be off.
                                this.isCountFilter = Boolean.Parse(value);
                            }
                            catch
                            {
                                throw new TCException("オプションファイル不正(Code192)");
                            }

                            // The filter object is created only when the filter is in use. When it
                            // is not, countFilter stays null, and Clone and FileSave must not
                            // dereference it.
                            if (this.isCountFilter)
                            {
                                // The type value marks this PenaltyOut as the count filter. A
                                // second countFilter element with used set to true replaces the
                                // first.
                                this.countFilter = new PenaltyOut();

                                this.countFilter.type = PenaltyOutType.countfilter;

                                // limit秒間で１人何コメントまで受け入れるか
                                value = reader.GetAttribute("limittime");
                                try
                                {
                                    // Once the filter is in use, limittime and limitcount are both
                                    // required, and neither is checked against a range.
                                    this.countFilter.limitInterval = int.Parse(value);
                                }
                                catch
                                {
                                    throw new TCException("オプションファイル不正(Code193)");
                                }

                                value = reader.GetAttribute("limitcount");
                                try
                                {
                                    this.countFilter.limitCount = int.Parse(value);
                                }
                                catch
                                {
                                    throw new TCException("オプションファイル不正(Code194)");
                                }
                            }

                        }
                        else if (reader.LocalName.Equals("commentFilter"))
                        {
                            if (!isPenalty)
                            {
                                throw new TCException("オプションファイル不正(Code201)");
                            }

                            value = reader.GetAttribute("used");
                            try
                            {
                                // Same rules as countFilter, reporting Code202 to Code204.
                                this.isCommentFilter = Boolean.Parse(value);
                            }
                            catch
                            {
                                throw new TCException("オプションファイル不正(Code202)");
                            }

                            if (this.isCommentFilter)
                            {
                                // A new PenaltyOut replaces any earlier one, so the last
                                // commentFilter element read is the one kept.
                                this.commentFilter = new PenaltyOut();
                                this.commentFilter.type = PenaltyOutType.commentfilter;

                                // limit秒間で１人何コメントまで受け入れるか
                                value = reader.GetAttribute("limittime");
                                try
                                {
                                    this.commentFilter.limitInterval = int.Parse(value);
                                }
                                catch
                                {
                                    throw new TCException("オプションファイル不正(Code203)");
                                }

                                value = reader.GetAttribute("limitcount");
                                try
                                {
                                    this.commentFilter.limitCount = int.Parse(value);
                                }
                                catch
                                {
                                    throw new TCException("オプションファイル不正(Code204)");
                                }
                            }

                        }
                        else if (reader.LocalName.Equals("commandFilterList"))
                        {
                            if (!isPenalty)
                            {
                                throw new TCException("オプションファイル不正(Code211)");
                            }

                            value = reader.GetAttribute("used");
                            try
                            {
                                this.isCommandFilter = Boolean.Parse(value);
                            }
                            catch
                            {
                                throw new TCException("オプションファイル不正(Code212)");
                            }

                            // The list exists only when the filter is in use. commandFilter
                            // elements are rejected below unless this element came first and was
                            // enabled.
                            if (this.isCommandFilter)
                            {
                                // A second commandFilterList element with used set to true starts
                                // a new empty list, which drops the entries read so far.
                                this.commandFilterList = new List<PenaltyOut>();
                            }
                        }
                        else if (reader.LocalName.Equals("commandFilter"))
                        {
                            if (!isPenalty)
                            {
                                throw new TCException("オプションファイル不正(Code221)");
                            }

                            // This guard keeps the Add below from running on a null list.
                            if (!this.isCommandFilter)
                            {
                                throw new TCException("オプションファイル不正(Code222)");
                            }

                            // Each commandFilter gets its own PenaltyOut. The shared local holds
                            // it only until the Add below.
                            commandFilter = new PenaltyOut();
                            commandFilter.type = PenaltyOutType.commandfilter;

                            // limit秒間で１人何コメントまで受け入れるか
                            value = reader.GetAttribute("limittime");
                            try
                            {
                                commandFilter.limitInterval = int.Parse(value);
                            }
                            catch
                            {
                                throw new TCException("オプションファイル不正(Code223)");
                            }

                            value = reader.GetAttribute("limitcount");
                            try
                            {
                                commandFilter.limitCount = int.Parse(value);
                            }
                            catch
                            {
                                throw new TCException("オプションファイル不正(Code224)");
                            }

                            value = reader.GetAttribute("command");
                            // command must contain non-whitespace text, but it is stored as
                            // written, without trimming.
                            if (value == null || value.Trim().Length == 0)
                            {
                                throw new TCException("オプションファイル不正(Code225)");
                            }
                            commandFilter.command = value;

                            
                            // Entries keep file order, and unlike NGInfo entries they are not
                            // checked for duplicates.
                            this.commandFilterList.Add(commandFilter);
                        }


                        // This chain is separate from the else-if chain above, so "MelneLin" and
                        // "graphViewOption" are looked at again here. graphViewOption only sets
                        // its flag in this place.
                        if (reader.LocalName.Equals("MelneLin"))
                        {
                            // TCコメントの読み出し

                            // なにもしない＃バージョン3.0にはなかった項目
                        }
                        else if (reader.LocalName.Equals("graphViewOption"))
                        {
                            // グラフ表示オプション
                            isGraphView = true;
                        }

                        // An empty element such as <ViewOption/> never produces an EndElement
                        // node, so its section flag, board cursor and depth counter are reset here
                        // instead. Without this, a self-closing section would leave its flag set,
                        // and the next element would pass the section check at the wrong depth.
                        if (reader.IsEmptyElement)
                        {
                            if (reader.LocalName.Equals("ViewOption"))
                            {
                                isView = false;
                            }
                            else if (reader.LocalName.Equals("LiveMedia"))
                            {
                                isMedia = false;
                            }
                            else if (reader.LocalName.Equals("Category"))
                            {
                                board = null;
                            }
                            else if (reader.LocalName.Equals("NGList"))
                            {
                                isNGList = false;
                            }
                            else if (reader.LocalName.Equals("penaltyOutOption"))
                            {
                                isPenalty = false;
                            }
                            else if (reader.LocalName.Equals("Media2ch"))
                            {
                                // Files older than 4.0 carry only one Media2ch section, which is
                                // always treated as the "net" board. Its values are copied here to
                                // seed the "sc" and "open" options, with their board lists left
                                // empty.
                                if (this.fileVersion < version_0400)
                                {
                                    default2chSet(option2ch);
                                }
                                option2ch = null;
                            }

                            // Gives back the depth taken at the start of this element, because no
                            // EndElement node will follow an empty element to do it.
                            nCount--;
                        }
                    }                                                               // </xxxx>
                    else if (reader.NodeType == XmlNodeType.EndElement)
                    {
                        // End tags clear the same flags as the empty-element path, plus
                        // isGraphView. A Category end tag drops the board cursor, so a later Board
                        // outside it is refused with Code132.
                        if (reader.LocalName.Equals("ViewOption"))
                        {
                            isView = false;
                        }
                        else if (reader.LocalName.Equals("LiveMedia"))
                        {
                            isMedia = false;
                        }
                        else if (reader.LocalName.Equals("Category"))
                        {
                            board = null;
                        }
                        else if (reader.LocalName.Equals("NGList"))
                        {
                            isNGList = false;
                        }
                        else if (reader.LocalName.Equals("graphViewOption"))
                        {
                            isGraphView = false;
                        }
                        else if (reader.LocalName.Equals("penaltyOutOption"))
                        {
                            isPenalty = false;
                        }
                        else if (reader.LocalName.Equals("Media2ch"))
                        {
                            // This is the same version-3 seeding as on the empty-element path.
                            // option2ch is not cleared on this path, so Category and Board
                            // elements that appear later would still attach to it.
                            if (this.fileVersion < version_0400)
                            {
                                default2chSet(option2ch);
                            }
                        }

                        // Every end tag, the root's included, gives back the depth its start tag
                        // took. After PlayerOption closes, the counter is back at 0.
                        nCount--;
                    }






                }


                
            }
            finally
            {
                // isLoadFile becomes true whenever the reader was created, even when parsing then
                // threw. A caller cannot use it alone to tell that every value was read.
                if (reader != null)
                {
                    // Closing the reader also closes the file it opened.
                    reader.Close();

                    this.isLoadFile = true;
                }

            }

            // ver3.6以降はファイル情報か、試用版情報が取得できない場合はエラー
            if (fileVersion >= trialcode_version)
            {
                // shareCodeAnalyze is reset to null when the share code fails to parse. In that
                // case a valid trialCode is the only way through this check.
                if (shareCodeAnalyze==null && trialCode==null)
                {
                    // Runs only after the reader is closed and only when parsing did not throw. It
                    // throws a plain Exception, so a caller that catches only TCException does not
                    // catch it. For example, a 4.0 file with no shareware element at all ends
                    // here.
                    throw new Exception("オプションファイル不正(Code131)");
                }
            }


        }

        /// <summary>
        /// This copies the single version-3 "net" option into the "sc" and "open" options, with an
        /// empty board selection and the board view switched off.
        /// </summary>
        private void default2chSet(Option2ch option2ch)
        {
            // Clone gives each board type its own option instance. The select lists are then
            // cleared, because the boards read from the file were attached to the net option.
            option2chsc = option2ch.Clone();
            option2chsc.boardType = Board2chType.sc;
            option2chsc.selectList.Clear();
            // Switching the board view off matches the empty list, and saveOption2ch writes no
            // boards for these types.
            option2chsc.viewSelectBoard = false;

            optionOpen2ch = option2ch.Clone();
            optionOpen2ch.boardType = Board2chType.open;
            optionOpen2ch.selectList.Clear();
            optionOpen2ch.viewSelectBoard = false;

        }

        //--------------------------------------------
        // 想定外のタグ等を見つけたらfalseを返す
        //--------------------------------------------
        private bool checkElement(XmlTextReader reader, int nCount)
        {
            // Each depth allows a fixed set of tag names. Depth 1 is the root, depth 2 the
            // sections, depth 3 the settings, and depths 4 and 5 the Category, commandFilter and
            // Board children.
            bool bRet = false;

            if (nCount == 1)
            {
                if (reader.LocalName.Equals("PlayerOption"))
                {
                    bRet = true;
                }
            }
            else if (nCount == 2)
            {
                // MelneLin is accepted at depth 2 and then ignored by loadFromFile, so such a
                // section loads without effect.
                if (reader.LocalName.Equals("ViewOption") || reader.LocalName.Equals("LiveMedia") ||
                    reader.LocalName.Equals("NGList") || reader.LocalName.Equals("shareware") ||
                    reader.LocalName.Equals("graphViewOption")||reader.LocalName.Equals("penaltyOutOption") ||
                    reader.LocalName.Equals("MelneLin"))
                {
                    bRet = true;
                }
            }
            else if (nCount == 3)
            {
                if (reader.LocalName.Equals("Font") || reader.LocalName.Equals("CommentSpeed") ||
                    reader.LocalName.Equals("Media2ch") || reader.LocalName.Equals("CommentColor") ||
                    reader.LocalName.Equals("UpDownViewTime") ||
                    reader.LocalName.Equals("CommentShadow") || reader.LocalName.Equals("Twitter") ||
                    reader.LocalName.Equals("Niconico") ||
                    reader.LocalName.Equals("LiveInfo") || reader.LocalName.Equals("Comment") ||
                    reader.LocalName.Equals("AsciiArtView") ||
                    reader.LocalName.Equals("commentGraph") || reader.LocalName.Equals("timeLineGraph") ||
                    reader.LocalName.Equals("sumGraph") || reader.LocalName.Equals("liveGraphOption") ||
                    reader.LocalName.Equals("NGInfo") || reader.LocalName.Equals("countFilter") ||
                    reader.LocalName.Equals("commentFilter") ||
                    reader.LocalName.Equals("commandFilterList"))
                {
                    bRet = true;
                }
            }
            else if (nCount == 4)
            {
                // Category and commandFilter share depth 4. Which of them is valid depends on the
                // section flags checked in loadFromFile, not on anything checked here.
                if (reader.LocalName.Equals("Category") || reader.LocalName.Equals("commandFilter"))
                {
                    bRet = true;
                }

            }
            else if (nCount == 5)
            {
                // Board is the only tag allowed at depth 5, so nothing may be nested inside a
                // Board.
                if (reader.LocalName.Equals("Board"))
                {
                    bRet = true;
                }
            }

            return bRet;
        }





        /// <summary>
        /// The path is the startup folder plus the fixed file name, the same path that loadFromFile
        /// reads. The writing itself is passed to FileUtils.saveToFile, with FileSave as the
        /// callback.
        /// </summary>
        public void saveToFile()
        {
            // エラー情報クリア
            ErrorInfo.Instance.ClearError();

            string filePath = TenUtils.getStartupPath() + @"\" + option_file;

            string messageTag = @"オプションファイル";

            // this.FileSave is passed as a delegate, so FileUtils.saveToFile decides when it runs
            // and with which path.
            FileUtils.saveToFile(messageTag, filePath, this.FileSave);
        }

        public void FileSave(string stFileName)
        {
            XmlTextWriter writer = null;
            try
            {
                // Encoding.UTF8 writes a byte-order mark at the start. The constructor creates the
                // file, or empties an existing one, before anything is written.
                writer = new XmlTextWriter(stFileName, Encoding.UTF8);

                writer.Formatting = Formatting.Indented;

                // Writes the XML declaration with standalone set; loadFromFile skips this first
                // node with its initial Read.
                writer.WriteStartDocument(true);

                writer.WriteStartElement("PlayerOption");
                // The version is always written as 4.0, so a saved file is read back with the 4.0
                // rules, including the required boardtype attribute.
                writer.WriteAttributeString("version", current_version_str);

                writer.WriteStartElement("ViewOption");
                writer.WriteStartElement("Font");
                writer.WriteAttributeString("type", "small");
                writer.WriteAttributeString("name", this.smallFont);
                // Sizes are written with decimal.ToString in the current culture, the same culture
                // the loader's Decimal.Parse uses for sizes.
                writer.WriteAttributeString("size", this.smallSize.ToString());
                writer.WriteEndElement();

                writer.WriteStartElement("Font");
                writer.WriteAttributeString("type", "normal");
                writer.WriteAttributeString("name", this.normalFont);
                writer.WriteAttributeString("size", this.normalSize.ToString());
                writer.WriteEndElement();

                writer.WriteStartElement("Font");
                writer.WriteAttributeString("type", "large");
                writer.WriteAttributeString("name", this.largeFont);
                writer.WriteAttributeString("size", this.largeSize.ToString());
                writer.WriteEndElement();

                writer.WriteStartElement("CommentColor");
                writer.WriteAttributeString("value", this.commentColor);
                writer.WriteEndElement();

                writer.WriteStartElement("CommentShadow");
                // bool.ToString writes True or False, which Boolean.Parse reads back.
                writer.WriteAttributeString("value", this.commentShadow.ToString());
                writer.WriteEndElement();
                writer.WriteStartElement("CommentSpeed");
                writer.WriteAttributeString("rate", this.commentSpeed.ToString());
                writer.WriteEndElement();
                writer.WriteStartElement("UpDownViewTime");
                writer.WriteAttributeString("time", this.upDownViewTime.ToString());
                writer.WriteEndElement();

                // Closes ViewOption.
                writer.WriteEndElement();

                writer.WriteStartElement("LiveMedia");

                // Null board options are skipped. The loader then keeps the default for that board
                // type, or null for "net".
                if (this.option2chnet != null)
                {
                    // Sections are written in the order net, sc, open. The loader matches each by
                    // its boardtype attribute, so the order does not matter when reading.
                    saveOption2ch(this.option2chnet, writer);
                }
                if (this.option2chsc != null)
                {
                    saveOption2ch(this.option2chsc, writer);
                }
                if (this.optionOpen2ch != null)
                {
                    saveOption2ch(this.optionOpen2ch, writer);
                }

                writer.WriteStartElement("Twitter");
                // The consumer key and secret are written only when isMyTwitter is set, which
                // matches the loader reading them only in that case.
                writer.WriteAttributeString("isMyTwitter", this.twitter.isMyTwitter.ToString());

                if (this.twitter.isMyTwitter)
                {
                    writer.WriteAttributeString("consumerkey", this.twitter.consumerKey);
                    writer.WriteAttributeString("consumersecret", this.twitter.consumerSecret);
                }

                writer.WriteAttributeString("accesstoken", this.twitter.accessToken);
                writer.WriteAttributeString("accesstokensecret", this.twitter.accessTokenSecret);
                writer.WriteAttributeString("interval", this.twitter.TimeLineInterval.ToString());
                // interval and range are written as stored. On reading, the loader resets both
                // when their sum is below 5000.
                writer.WriteAttributeString("range", this.twitter.TimeLineRange.ToString());

                writer.WriteEndElement();

                writer.WriteStartElement("Niconico");
                writer.WriteAttributeString("loginMailAddress", this.optionNico.loginMailAddress);
                writer.WriteAttributeString("password", this.optionNico.password);
                writer.WriteEndElement();

                writer.WriteStartElement("LiveInfo");
                // LiveInfo, Comment and AsciiArtView write every value. On reading, the loader
                // keeps the old value for any number or flag that fails to parse.
                writer.WriteAttributeString("countdown", this.realive.CountDownInterval.ToString());
                writer.WriteAttributeString("commentlimit", this.realive.CommentListboxLimit.ToString());
                writer.WriteEndElement();

                writer.WriteStartElement("Comment");
                writer.WriteAttributeString("filesize", this.realive.LiveCommentFileSize.ToString());
                writer.WriteAttributeString("path", this.realive.LiveCommentPath);
                writer.WriteEndElement();

                writer.WriteStartElement("AsciiArtView");
                writer.WriteAttributeString("sethidden", this.realive.NotVisibleAAFlag.ToString());
                writer.WriteAttributeString("AAChar", this.realive.AAChars);
                writer.WriteAttributeString("AACount", this.realive.LeastAACharCount.ToString());
                writer.WriteEndElement();


                // Closes LiveMedia.
                writer.WriteEndElement();

                // An empty list writes no NGList element at all. The loader accepts that, because
                // the section is optional.
                if (this.ngList.Count > 0)
                {
                    writer.WriteStartElement("NGList");

                    foreach (NGInfo info in ngList)
                    {
                        writer.WriteStartElement("NGInfo");

                        // Only id and comment have a spelling in the file, matching the two types
                        // the loader accepts.
                        switch (info.ngType)
                        {
                            case NGInfoType.id:
                                writer.WriteAttributeString("type", "id");
                                break;
                            case NGInfoType.comment:
                                writer.WriteAttributeString("type", "comment");
                                break;
                        }


                        writer.WriteAttributeString("text", info.text);
                        writer.WriteAttributeString("regexp", info.isRegExp.ToString());
                        writer.WriteEndElement();
                    }
                    writer.WriteEndElement();
                }

                //--------------------------------------
                // シェアウェア認証
                //--------------------------------------

                if (this.shareCode != null)
                {
                    // A share code is written on its own, and trial data on this object is not
                    // saved while shareCode is set.
                    writer.WriteStartElement("shareware");
                    writer.WriteAttributeString("code", this.shareCode);
                    writer.WriteEndElement();
                }
                else
                {
                    // shareCodeがなければ無料お試しモード
                    if (this.trialCode == null)
                    {
                        // A new trial is created only when there is neither a share code nor a
                        // trial code. FileSave thereby changes trialParam, trialDate and trialCode
                        // on this object, sets trialDate 14 days after the moment of saving, and
                        // reuses that trial on later saves.
                        CodeLogic code = new CodeLogic();
                        this.trialParam = code.createTrialParam();
                        this.trialDate = DateTime.Now.AddDays(14);
                        this.trialCode = code.trialCodePublish(this.trialDate, this.trialParam);
                    }

                    writer.WriteStartElement("shareware");
                    writer.WriteAttributeString("trialcode", this.trialCode);
                    writer.WriteAttributeString("trialparam", this.trialParam.ToString());
                    writer.WriteEndElement();

                }

                // On reading, the loader requires a mode and a range and interval of 1 to 60.
                // Values outside those ranges written here would make the file fail to load.
                writer.WriteStartElement("graphViewOption");
                
                writer.WriteStartElement("commentGraph");
                writer.WriteAttributeString("color", this.graphViewOption.commentGraphColor);
                writer.WriteEndElement();
                
                writer.WriteStartElement("timeLineGraph");
                writer.WriteAttributeString("view", this.graphViewOption.isTimeLine.ToString());
                writer.WriteAttributeString("color", this.graphViewOption.timeLineColor);
                writer.WriteEndElement();

                writer.WriteStartElement("sumGraph");
                writer.WriteAttributeString("view", this.graphViewOption.isSumGraph.ToString());
                writer.WriteAttributeString("color", this.graphViewOption.sumGraphColor);
                writer.WriteEndElement();

                writer.WriteStartElement("liveGraphOption");

                // Only the two modes the loader accepts are written; for any other value the mode
                // attribute is left out.
                switch (this.graphViewOption.chartViewMode)
                {

                    case LiveChartViewEnum.realtime:
                        writer.WriteAttributeString("mode", "realtime");
                        break;
                    case LiveChartViewEnum.allview:
                        writer.WriteAttributeString("mode", "all");
                        break;
                    default:
                        break;
                }
                writer.WriteAttributeString("range", this.graphViewOption.liveGraphViewRange.ToString());
                // interval is always written, even though the loader treats it as optional.
                writer.WriteAttributeString("interval", this.graphViewOption.graphViewInterval.ToString());
                writer.WriteEndElement();
                writer.WriteEndElement();

                // penaltyOutOption is always written with all three filter elements, each one
                // carrying its used flag.
                writer.WriteStartElement("penaltyOutOption");
                  
                    // カウントフィルター
                    writer.WriteStartElement("countFilter");
                    writer.WriteAttributeString("used", this.isCountFilter.ToString());
                    // The limits are written only for a filter in use. The loader reads them only
                    // when used is true, so a disabled filter makes a full round trip.
                    if (this.isCountFilter)
                    {
                        writer.WriteAttributeString("limittime", this.countFilter.limitInterval.ToString());
                        writer.WriteAttributeString("limitcount", this.countFilter.limitCount.ToString());
                    }
                    writer.WriteEndElement();

                    // コメントフィルター
                    writer.WriteStartElement("commentFilter");
                    writer.WriteAttributeString("used", this.isCommentFilter.ToString());
                    if (this.isCommentFilter)
                    {
                        writer.WriteAttributeString("limittime", this.commentFilter.limitInterval.ToString());
                        writer.WriteAttributeString("limitcount", this.commentFilter.limitCount.ToString());
                    }
                    writer.WriteEndElement();

                    // コマンドフィルター
                    writer.WriteStartElement("commandFilterList");
                    writer.WriteAttributeString("used", this.isCommandFilter.ToString());

                    // commandFilterList must be non-null whenever isCommandFilter is true, as the
                    // loader and Clone arrange.
                    if (this.isCommandFilter)
                    {
                        foreach (PenaltyOut info in this.commandFilterList)
                        {
                            writer.WriteStartElement("commandFilter");
                            writer.WriteAttributeString("limittime", info.limitInterval.ToString());
                            writer.WriteAttributeString("limitcount", info.limitCount.ToString());
                            writer.WriteAttributeString("command", info.command);
                            writer.WriteEndElement();
                        }
                    }
                    writer.WriteEndElement();

                writer.WriteEndElement();


                // Closes PlayerOption.
                writer.WriteEndElement();
            }
            finally
            {
                if (writer != null)
                {
                    // Flush and Close run even when writing throws. The file is then closed, but
                    // it may hold only part of the tree.
                    writer.Flush();
                    writer.Close();
                }
            }
        }

        private void saveOption2ch(Option2ch option2ch, XmlTextWriter writer)
        {
            // Writes one Media2ch element whose attributes mirror those the Media2ch branch of
            // loadFromFile reads.
            writer.WriteStartElement("Media2ch");

            switch (option2ch.boardType)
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

            // nextRes, interval and range are integers written without checks. On reading, they
            // fall back to 900, 5000 and 0 when int.Parse fails.
            writer.WriteAttributeString("nextRes", option2ch.nextListViewPos.ToString());
            writer.WriteAttributeString("interval", option2ch.TimeLineInterval.ToString());
            writer.WriteAttributeString("range", option2ch.TimeLineRange.ToString());
            writer.WriteAttributeString("selectBoard", option2ch.viewSelectBoard.ToString());
			
			// A mode of none has no spelling, so no attribute is written, and the loader reads a
			// missing autoSelectMode back as none.
			switch(option2ch.autoThreadSelectMode)
			{
				case AutoThreadSelectMode.newest:
					writer.WriteAttributeString("autoSelectMode", threadselect_newest);
					break;
				case AutoThreadSelectMode.oldest:
					writer.WriteAttributeString("autoSelectMode", threadselect_oldest);
					break;
				case AutoThreadSelectMode.most:
					writer.WriteAttributeString("autoSelectMode", threadselect_most);
					break;
				case AutoThreadSelectMode.fewest:
					writer.WriteAttributeString("autoSelectMode", threadselect_fewest);
					break;
			}

            // Here a silentSelectMode of none also writes nothing, but the loader turns a missing
            // silentSelectMode into newest, so none comes back as newest.
            switch (option2ch.silentSelectMode)
            {
                case AutoThreadSelectMode.newest:
                    writer.WriteAttributeString("silentSelectMode", threadselect_newest);
                    break;
                case AutoThreadSelectMode.oldest:
                    writer.WriteAttributeString("silentSelectMode", threadselect_oldest);
                    break;
                case AutoThreadSelectMode.most:
                    writer.WriteAttributeString("silentSelectMode", threadselect_most);
                    break;
                case AutoThreadSelectMode.fewest:
                    writer.WriteAttributeString("silentSelectMode", threadselect_fewest);
                    break;
            }
			
            // The board tree is written only when viewSelectBoard is set, so a board selection
            // that is hidden is not kept in the file.
            if (option2ch.viewSelectBoard)
            {
                // selectList is expected to hold categories whose boardList holds boards. That is
                // the shape the loader builds from Category at depth 4 and Board at depth 5.
                foreach (Board2chInfo info in option2ch.selectList)
                {
                    writeBoardInfo(writer, info);
                }
            }
            writer.WriteEndElement();
        }

        private void writeBoardInfo(XmlTextWriter writer, Board2chInfo boardInfo)
        {
            // A type of 1 is a category, which recurses into its own boards; 2 is a board. Other
            // values write nothing.
            switch (boardInfo.type)
            {
                case 1:
                    // カテゴリ
                    writer.WriteStartElement("Category");
                    // The loader reads boards only directly inside a category, one level deep,
                    // with categories directly under Media2ch.
                    writer.WriteAttributeString("name", boardInfo.categoryName);

                    foreach (Board2chInfo info in boardInfo.boardList)
                    {
                        writeBoardInfo(writer, info);
                    }

                    writer.WriteEndElement();
                    break;
                case 2:
                    // 板
                    writer.WriteStartElement("Board");
                    // When loaded, a board takes its type from the enclosing Media2ch, so no type
                    // attribute is written.
                    writer.WriteAttributeString("name", boardInfo.boardName);
                    writer.WriteAttributeString("url", boardInfo.boardUrl);
                    writer.WriteEndElement();
                    break;
            }
        }

        /// <summary>
        /// The copy goes through the constructor, so every field that is not copied keeps its
        /// constructor default. A null board option in the source leaves the constructor's own
        /// instance in the copy, not null.
        /// </summary>
        public OptionInfo Clone()
        {
            OptionInfo info = new OptionInfo();

            info.commentAutoSave = this.commentAutoSave;
            info.commentColor = this.commentColor;
            info.commentShadow = this.commentShadow;
            info.commentPath = this.commentPath;

            info.commentSpeed = this.commentSpeed;
            info.commentAutoDelete = this.commentAutoDelete;
            info.fileVersion = this.fileVersion;

            info.largeFont = this.largeFont;
            info.largeSize = this.largeSize;


            info.normalFont = this.normalFont;
            info.normalSize = this.normalSize;

            if (this.option2chnet != null)
            {
                // Each sub-object is copied through its own Clone or clone method, and those
                // classes decide how deep the copy goes.
                info.option2chnet = this.option2chnet.Clone();
            }

            if (this.option2chsc != null)
            {
                info.option2chsc = this.option2chsc.Clone();
            }
            
            if (this.optionOpen2ch != null)
            {
                info.optionOpen2ch = this.optionOpen2ch.Clone();
            }

            // realive, twitter, optionNico and graphViewOption are copied without null checks,
            // because the constructor always creates them.
            info.realive = this.realive.Clone();


            info.smallFont = this.smallFont;
            info.smallSize = this.smallSize;

            info.commentAutoSave = this.commentAutoSave;

            info.twitter = this.twitter.Clone();

            // ニコ動ログイン情報
            info.optionNico = this.optionNico.clone();


            // 非表示情報
            info.ngList = new List<NGInfo>();
            // A new list is built with each entry cloned, so adding or removing entries in the
            // copy leaves this list as it is.
            foreach (NGInfo inNgInfo in this.ngList)
            {
                info.ngList.Add(inNgInfo.clone());
            }

            // グラフ表示情報
            info.graphViewOption = this.graphViewOption.clone();

            info.shareCode = this.shareCode;
            info.isShareWare = this.isShareWare;
            // shareCodeAnalyze is cloned here separately, because the constructor leaves it null.
            if (this.shareCodeAnalyze != null)
            {
                info.shareCodeAnalyze = this.shareCodeAnalyze.clone();
            }
            else
            {
                info.shareCodeAnalyze = null;
            }

            // trialDate is copied as well, so the copy does not need CodeLogic to compute it
            // again.
            info.trialCode = this.trialCode;
            info.trialDate = this.trialDate;
            info.trialParam = this.trialParam;

            info.isCountFilter = this.isCountFilter;
            info.isCommandFilter = this.isCommandFilter;
            info.isCommentFilter = this.isCommentFilter;

            info.upDownViewTime = this.upDownViewTime;

            // Filters are cloned only when their flag is set, matching the way the loader builds
            // them only when they are in use.
            if (this.isCountFilter)
            {
                // countFilter must be non-null when isCountFilter is set, or this call throws.
                info.countFilter = this.countFilter.clone();
            }

            if (this.isCommentFilter)
            {
                info.commentFilter = this.commentFilter.clone();
            }

            // The copy gets a new list of cloned entries. When the flag is off, it keeps the
            // constructor's null list.
            if (this.isCommandFilter)
            {
                info.commandFilterList = new List<PenaltyOut>();
                foreach (PenaltyOut penalty in this.commandFilterList)
                {
                    PenaltyOut temp = penalty.clone();
                    info.commandFilterList.Add(temp);
                }
            }


            return info;
        }

        /// <summary>
        /// Returns true at the first difference. Filters, the NG list, the share and trial data and
        /// upDownViewTime are not compared.
        /// </summary>
        public bool isModified(OptionInfo optionInfo)
        {
            if (this.commentAutoDelete != optionInfo.commentAutoDelete)
            {
                return true;
            }

            if (this.commentAutoSave != optionInfo.commentAutoSave)
            {
                return (true);
            }

            // Strings compare by value with !=, so equal text held by different instances is not a
            // change. decimal != compares numbers, so 12 and 12.0 count as equal.
            if (this.commentColor != optionInfo.commentColor)
            {
                return (true);
            }

            if (this.commentPath != optionInfo.commentPath)
            {
                return (true);
            }

            if (this.commentShadow != optionInfo.commentShadow)
            {
                return (true);
            }

            if (this.commentSpeed != optionInfo.commentSpeed)
            {
                return (true);
            }


            if (this.largeFont != optionInfo.largeFont)
            {
                return (true);
            }

            if (this.largeSize != optionInfo.largeSize)
            {
                return (true);
            }

           

            if (this.normalFont != optionInfo.normalFont)
            {
                return (true);
            }

            if (this.normalSize != optionInfo.normalSize)
            {
                return (true);
            }

            if (this.smallFont != optionInfo.smallFont)
            {
                return (true);
            }

            if (this.smallSize != optionInfo.smallSize)
            {
                return (true);
            }

           

            // A null on one side and a value on the other counts as a change. When this side is
            // not null, the comparison is handed to Option2ch.isModified along with the other
            // object's value.
            if (this.option2chnet != null)
            {
                if (this.option2chnet.isModified(optionInfo.option2chnet))
                {
                    return true;
                }
            }
            else
            {
                if (optionInfo.option2chnet != null)
                {
                    return true;
                }
            }
            if (this.option2chsc != null)
            {
                if (this.option2chsc.isModified(optionInfo.option2chsc))
                {
                    return true;
                }
            }
            else
            {
                if (optionInfo.option2chsc != null)
                {
                    return true;
                }
            }

            if (this.optionOpen2ch != null)
            {
                if (this.optionOpen2ch.isModified(optionInfo.optionOpen2ch))
                {
                    return true;
                }
            }
            else
            {
                if (optionInfo.optionOpen2ch != null)
                {
                    return true;
                }
            }


            // realive, twitter, optionNico and graphViewOption are always present, so they are
            // compared without null checks.
            if (this.realive.isModified(optionInfo.realive))
            {
                return true;
            }

            if (this.twitter.isModified(optionInfo.twitter))
            {
                return true;
            }

            if (this.optionNico.isModifed(optionInfo.optionNico))
            {
                return true;
            }

            if (this.graphViewOption.isModified(optionInfo.graphViewOption))
            {
                return true;
            }


            // Reaching this line means every compared field matched; the fields that are not
            // compared may still differ.
            return false;
        }


        /// <summary>
        /// Returns the option that belongs to the board type, or null for "net" when none was
        /// loaded and for any type not listed.
        /// </summary>
        public Option2ch option2ch(Board2chType boardType)
        {
            // Returns the stored instance itself, not a copy, so the caller's changes go straight
            // into this OptionInfo.
            Option2ch option2ch = null;

            switch (boardType)
            {
                case Board2chType.net:
                    option2ch = this.option2chnet;
                    break;
                case Board2chType.open:
                    option2ch = this.optionOpen2ch;
                    break;
                case Board2chType.sc:
                    option2ch = this.option2chsc;
                    break;
            }

            return option2ch;
        }

    }
}
