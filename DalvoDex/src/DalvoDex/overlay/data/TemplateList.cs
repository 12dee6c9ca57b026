/*
 * Keeps the application's single list of overlay templates and moves it to and from an XML file in
 * the startup folder. getInstance returns the one instance built at type initialization.
 * loadFromFile walks the file with a forward-only reader, checks every element against its nesting
 * depth and appends each completed template. saveToFile hands FileSave to FileUtils, and FileSave
 * writes the list back in the same element layout. The two Add overloads give each new template an
 * Id that no listed template already has, and checkName tests display names for clashes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.IO;

using DalvoDex.overlay.utils;

namespace DalvoDex.overlay.data
{
    /// <summary>
    /// The constructor is private, so users reach the list through the static templateList field or
    /// getInstance.
    /// </summary>
    public class TemplateList
    {
        #region プロパティ
        /// <summary>
        /// XMLファイルのバージョン
        /// </summary>
        private const decimal file_version = 2.0M;
        #endregion

        #region フィールド
        /// <summary>
        /// テンプレートファイル名
        /// </summary>
        private const string template_file = "overlay_template.xml";
        /// <summary>
        /// テンプレートファイルのバージョン文字列
        /// </summary>
        private const string file_version_str = "2.0";
        #endregion

        #region メソッド
        /// <summary>
        /// TemplateListのインスタンスを取得する。
        /// 取得するインスタンスは、常に同一になる
        /// </summary>
        /// <returns>TemplateListのインスタンス</returns>
        public static TemplateList getInstance()
        {
            // Returns the object in the static field below, which is created once when the type is
            // initialized; nothing here reads the file, so templates stays empty until
            // loadFromFile runs.
            return templateList;
        }

        /// <summary>
        /// templateListの実態を保持する
        /// </summary>
        public static TemplateList templateList = new TemplateList();
        #endregion

        #region プロパティ
        /// <summary>
        /// テンプレート一覧
        /// </summary>
        public List<TemplateInfo> templates { get; private set; }

        /// <summary>
        /// Templateのバージョン
        /// 旧バージョンのテンプレートファイルを読み込んだ場合は、
        /// 古いバージョンとなる
        /// </summary>
        public decimal FileVersion { get; private set; }

        /// <summary>
        /// テンプレートの数
        /// </summary>
        public int Count
        {
            get
            {
                // Reads templates directly, so it counts whatever has been loaded or added so far.
                return templates.Count;
            }
        }
        #endregion

        /// <summary>
        /// テンプレートリストのコンストラクタ
        /// </summary>
        private TemplateList()
        {
            templates = new List<TemplateInfo>();
            // Starts at 2.0, the version FileSave writes; loadFromFile replaces it with the file's
            // version attribute.
            FileVersion = file_version;
        }

        #region メソッド
        /// <summary>
        /// ファイルからテンプレート情報を読み込む
        /// </summary>
        public void loadFromFile()
        {
            #region 変数宣言
            string stValue;
            bool optionFlag = false;        // overlayタグとそれ以外のタグの切り替え用
            string stVersion;
            TemplateInfo tmpInfo = null;
            #endregion

            ErrorInfo.Instance.ClearError();
            XmlTextReader reader = null;
            // Tracks element depth. It rises by one at each start tag and falls by one at each end
            // tag, and also after each self-closing tag, which gives no EndElement node.
            // checkElement uses it to decide which element names are allowed.
            int nRealiveCount = 0;
            // templates is not cleared first, so a second call appends every template in the file
            // again.
            try
            {

                string stTempPath = TenUtils.getStartupPath() + "\\" + template_file;

                // A missing file is not an error; templates and FileVersion keep their current
                // values.
                if (!File.Exists(stTempPath))
                {
                    // テンプレートファイルがなければ何もしない
                    return;
                }

                reader = new XmlTextReader(stTempPath);
                // Assumes the first node is the XML declaration that FileSave writes. If the file
                // opens directly with templatelist, that element is consumed here unchecked,
                // template then arrives at depth 1, and checkElement rejects it.
                reader.Read(); // 一行目は読み飛ばす
                // Whitespace, comment and text nodes fall through the switch untouched; only start
                // and end tags change state.
                while (reader.Read())
                {
                    switch (reader.NodeType)
                    {
                        case XmlNodeType.Element:
                            // 開始タグの場合の処理

                            nRealiveCount++;

                            // Each element name is checked against its depth before any attribute
                            // is read. An unknown or misplaced element ends the load with an
                            // Exception, and templates already completed stay in the list.
                            if (checkElement(reader, nRealiveCount) == false)
                            {
                                throw new Exception("テンプレートファイル不正");
                            }

                            if (reader.LocalName.Equals("templatelist"))
                            {
                                stVersion = reader.GetAttribute("version");
                                if(stVersion!=null && stVersion.Length>0)
                                {
                                    // The invariant culture makes "2.0" parse the same under a
                                    // comma-decimal locale; a non-numeric value makes
                                    // decimal.Parse throw, which ends the load.
                                    FileVersion = decimal.Parse(stVersion, System.Globalization.CultureInfo.InvariantCulture);
                                }
                                else
                                {
                                    FileVersion = file_version;
                                }
                            }
                            else if (reader.LocalName.Equals("template"))
                            {
                                // Each template starts from a default ApplicationInfo, so any
                                // attribute missing below keeps that object's default;
                                // GetAttribute returns null for an absent id or name.
                                tmpInfo = new TemplateInfo();
                                // タグ内属性：テンプレートID
                                stValue = reader.GetAttribute("id");
                                tmpInfo.Id = stValue;
                                // タグ内属性：Template名
                                stValue = reader.GetAttribute("name");
                                tmpInfo.name = stValue;
                            }
                            else if (reader.LocalName.Equals("application"))
                            {
                                // このタグは、templateタグ内に指定されなければならない
                                if (tmpInfo == null)
                                {
                                    throw new Exception("テンプレートファイル不正");
                                }
                                // タグ内属性：Path
                                stValue = reader.GetAttribute("filename");
                                tmpInfo.appInfo.AppPath = stValue;
                                // タグ内属性：引数
                                stValue = reader.GetAttribute("args");
                                tmpInfo.appInfo.Args = stValue;
                            }
                            else if (reader.LocalName.Equals("overlay"))
                            {
                                // このタグは、templateタグ内に指定されなければならない
                                if (tmpInfo == null)
                                {
                                    throw new Exception("テンプレートファイル不正");
                                }
                                // タグ内属性：位置モード
                                stValue = reader.GetAttribute("positionmode");
                                // A missing or unrecognized positionmode leaves positionMode
                                // unchanged; the five keywords are the ones FileSave writes.
                                if ("each".Equals(stValue))
                                {
                                    tmpInfo.appInfo.positionMode = PositionMode.targetLeftTopRightBottom;
                                }
                                else if ("bothleft".Equals(stValue))
                                {
                                    tmpInfo.appInfo.positionMode = PositionMode.targetBothLeftTop;
                                }
                                else if ("bothright".Equals(stValue))
                                {
                                    tmpInfo.appInfo.positionMode = PositionMode.targetBothRightBottom;
                                }
                                else if ("topfixed".Equals(stValue))
                                {
                                    tmpInfo.appInfo.positionMode = PositionMode.targetTopFixed;
                                }
                                else if ("bottomfixed".Equals(stValue))
                                {
                                    tmpInfo.appInfo.positionMode = PositionMode.targetBottomFixed;
                                }

                                // Allows diff until the overlay end tag clears the flag; a
                                // self-closing overlay has no end tag, so the flag then stays set.
                                optionFlag = true;

                            }

                            else if (reader.LocalName.Equals("diff"))
                            {
                                // このタグは、templateタグ内に指定されなければならない
                                if (tmpInfo == null)
                                {
                                    throw new Exception("テンプレートファイル不正");
                                }

                                // このタグは、overlayタグ内に指定されなければならない
                                if (optionFlag == false)
                                {
                                    // A diff placed under application passes the depth check at 4
                                    // but fails here unless an overlay is open.
                                    throw new Exception("テンプレートファイル不正");
                                }

                                // タグ内属性：left
                                stValue = reader.GetAttribute("left");
                                try
                                {
                                    // int.Parse throws on a missing attribute (null) or
                                    // non-integer text; each catch replaces that with an Exception
                                    // whose message names the attribute.
                                    tmpInfo.appInfo.diffLeft = int.Parse(stValue);
                                }
                                catch (Exception ex)
                                {
                                    throw new Exception("diff:leftの値不正");
                                }
                                // タグ内属性：top
                                stValue = reader.GetAttribute("top");
                                try
                                {
                                    tmpInfo.appInfo.diffTop = int.Parse(stValue);
                                }
                                catch (Exception ex)
                                {
                                    throw new Exception("diff:topの値不正");
                                }
                                // タグ内属性：right
                                stValue = reader.GetAttribute("right");
                                try
                                {
                                    tmpInfo.appInfo.diffRight = int.Parse(stValue);
                                }
                                catch (Exception ex)
                                {
                                    throw new Exception("diff:rightの値不正");
                                }
                                // タグ内属性：bottom
                                stValue = reader.GetAttribute("bottom");
                                try
                                {
                                    tmpInfo.appInfo.diffBottom = int.Parse(stValue);
                                }
                                catch (Exception ex)
                                {
                                    throw new Exception("diff:bottomの値不正");
                                }
                            }
                            // このタグに続くNodeは存在しない
                            if (reader.IsEmptyElement)
                            {
                                // Undoes the increment for self-closing tags, such as the
                                // application and diff elements FileSave emits, because the reader
                                // reports no EndElement for them.
                                nRealiveCount--;
                            }
                            // 子ノードなどは取らない
                            break;

                        case XmlNodeType.EndElement:
                            // 終了タグの場合の処理
                            if (reader.LocalName.Equals("template"))
                            {
                                // A template joins the list only at its end tag, so a self-closing
                                // template element, or one interrupted by an error, is never
                                // added.
                                templates.Add(tmpInfo);
                                tmpInfo = null;
                            }
                            else if (reader.LocalName.Equals("overlay"))
                            {
                                optionFlag = false;
                            }
                            // Runs for every end tag and returns the count to the parent's depth.
                            nRealiveCount--;
                            break;
                    }
                }
            }
            finally
            {
                if (reader != null)
                {
                    // Closing in finally releases the file even when a validation Exception is
                    // thrown.
                    reader.Close();
                }
            }
        }

        /// <summary>
        /// Accepts only the layout FileSave produces: templatelist at depth 1, template at 2,
        /// application or overlay at 3, diff at 4. Any other name at those depths, or any depth
        /// beyond 4, returns false. Example: a diff directly under template arrives at depth 3 and
        /// is rejected.
        /// </summary>
        private bool checkElement(XmlTextReader reader, int nCount)
        {
            bool blnRet = false;

            switch (nCount)
            {
                case 1:
                    if (reader.LocalName.Equals("templatelist"))
                    {
                        blnRet = true;
                    }
                    break;
                case 2:
                    if (reader.LocalName.Equals("template"))
                    {
                        blnRet = true;
                    }
                    break;
                case 3:
                    if (reader.LocalName.Equals("application")
                        || reader.LocalName.Equals("overlay"))
                    {
                        blnRet = true;
                    }
                    break;
                case 4:
                    if (reader.LocalName.Equals("diff"))
                    {
                        blnRet = true;
                    }
                    break;
            }
            return blnRet;
        }

        /// <summary>
        /// テンプレート情報をファイルに保存する
        /// </summary>
        public void saveToFile()
        {
            string stXmlFileName = TenUtils.getStartupPath() + "\\" + template_file;
            string stFileTypeDesc = "実況ファイル";
            
            // The XML itself comes only from FileSave, passed here as the
            // FileUtils.FileSaveDelegate along with the path and the description text.
            FileUtils.saveToFile(stFileTypeDesc, stXmlFileName, new FileUtils.FileSaveDelegate(FileSave));
        }

        /// <summary>
        /// テンプレート情報をファイルに出力する。
        /// </summary>
        /// <param name="stFileName">ファイル名</param>
        private void FileSave(string stFileName)
        {
            XmlTextWriter writer = null;
            ErrorInfo.Instance.ClearError();
            try
            {
                // UTF-8 output; the declaration written next carries that encoding and
                // standalone="yes".
                writer = new XmlTextWriter(stFileName, Encoding.UTF8);

                writer.Formatting = Formatting.Indented;
                //タグ要素の直下に子タグがある場合に改行を自動的に挿入

                writer.WriteStartDocument(true);
                //↓XML宣言の生成（standalone="yes"）

                writer.WriteStartElement("templatelist");
                // Always writes 2.0, whatever FileVersion was read, so saving after loading an
                // older file labels it 2.0.
                writer.WriteAttributeString("version", file_version_str);

                // One template element per entry in list order, so reloading restores the same
                // order.
                foreach (TemplateInfo tmpInfo in templates)
                {
                    writer.WriteStartElement("template");
                    writer.WriteAttributeString("id", tmpInfo.Id);
                    writer.WriteAttributeString("name", tmpInfo.name);

                    writer.WriteStartElement("application");
                    writer.WriteAttributeString("filename", tmpInfo.appInfo.AppPath);
                    writer.WriteAttributeString("args", tmpInfo.appInfo.Args);
                    writer.WriteEndElement();

                    writer.WriteStartElement("overlay");
                    // Writes the keyword that loadFromFile maps back to the same PositionMode; a
                    // value outside these five cases writes no positionmode attribute.
                    switch (tmpInfo.appInfo.positionMode)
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

                    // diff sits inside overlay because loadFromFile accepts diff only at depth 4
                    // with an overlay open.
                    writer.WriteStartElement("diff");
                    writer.WriteAttributeString("left", tmpInfo.appInfo.diffLeft.ToString());
                    writer.WriteAttributeString("top", tmpInfo.appInfo.diffTop.ToString());
                    writer.WriteAttributeString("right", tmpInfo.appInfo.diffRight.ToString());
                    writer.WriteAttributeString("bottom", tmpInfo.appInfo.diffBottom.ToString());
                    writer.WriteEndElement();

                    // Closes overlay, which holds diff as content and so gets a full end tag.
                    writer.WriteEndElement();

                    // Closes template; loadFromFile adds the entry when it reads this end tag.
                    writer.WriteEndElement();
                }

                writer.WriteEndElement();

            }
            finally
            {
                if (writer != null)
                {
                    // Flush and Close run after an exception too, so the file keeps whatever part
                    // of the document was written before it.
                    writer.Flush();
                    writer.Close(); //完了
                }
            }
        }

        /// <summary>
        /// Calls RealiveUtils.createTemplateId with the template name until the result equals no Id
        /// in templates, then stores it, replacing any Id the object already had. The template is
        /// not yet in the list, so it is never compared with itself. The loop ends only when the
        /// generator returns an unused value.
        /// </summary>
        private void createTemplateId(TemplateInfo templateInfo)
        {
            bool idWaitFlag = false;
            string createId= "";
            while (!idWaitFlag)
            {
                // IDを作成する。
                createId = RealiveUtils.createTemplateId(templateInfo.name);

                idWaitFlag = true;
                // Idが重複していないかをチェックする。
                foreach (TemplateInfo tmp in templates)
                {
                    // string.Equals(string, string) accepts null on either side and compares
                    // ordinally.
                    if (string.Equals(tmp.Id, createId))
                    {
                        idWaitFlag = false;
                        break;
                    }
                }
            }
            templateInfo.Id = createId;
        }

        /// <summary>
        /// Templateリストに追加
        /// </summary>
        /// <param name="templateName">TemplateName</param>
        /// <param name="appInfo">ApplicationInfo</param>
        public TemplateInfo Add(string templateName, ApplicationInfo appInfo)
        {
            TemplateInfo templateInfo = new TemplateInfo(templateName, appInfo);

            // The Id is chosen before the add, so it is checked against every template already
            // listed.
            createTemplateId(templateInfo);

            //　テンプレートを登録する。
            templates.Add(templateInfo);
            return templateInfo;
        }

        /// <summary>
        /// Overwrites any Id the given object carries. Neither Add checks the name; checkName is a
        /// separate test.
        /// </summary>
        public void Add(TemplateInfo templateInfo)
        {
            createTemplateId(templateInfo);
            //　テンプレートを登録する。
            templates.Add(templateInfo);
        }


        /// <summary>
        /// Template名の重複チェックを行う
        /// </summary>
        /// <param name="templateName">新規に登録するTemplate名</param>
        /// <param name="expTmpInfo">比較から外すTemplateInfo</param>
        /// <returns>TRUEの場合は、登録可能</returns>
        public bool checkName(string templateName, TemplateInfo expTmpInfo)
        {
            // Returns true when no template other than expTmpInfo has exactly templateName.
            // Example with entries named A and B: checkName("A", the A entry) is true, so an entry
            // can keep its own name; checkName("A", null) is false.
            bool blnRet = true;
            foreach (TemplateInfo info in templates)
            {
                // Reference comparison, since TemplateInfo does not overload ==; passing null
                // compares against every entry.
                if (info == expTmpInfo)
                {
                    continue;
                }

                // Case-sensitive ordinal match. A stored template with a null name, as loaded from
                // a template element without a name attribute, makes this throw
                // NullReferenceException.
                if (info.name.Equals(templateName))
                {
                    blnRet = false;
                    break;
                }
            }

            return blnRet;
        }
        #endregion
    }
}
