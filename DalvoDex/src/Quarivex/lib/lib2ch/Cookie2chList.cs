/*
 * Keeps one cookie store per board type, each loaded from and saved to an XML file whose path the
 * caller sets through fileName. getInstance builds the three stores (net, sc, open) in a shared
 * static list on first use and returns the one matching the requested type. LoadFile walks the XML
 * with a forward-only reader and tracks element depth in a counter that checkElement validates, so
 * it accepts only lib2ch, then cookie or default, then property. Parsed entries go into a list,
 * except the entry under default, which becomes defaultCookie. FileSave writes the same structure
 * back, so a saved file can be loaded again.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Web;

namespace Quarivex.lib.lib2ch
{
    /// <summary>
    /// ２ちゃんのcookie情報
    /// </summary>
    public class Cookie2chInfo
    {
        public string Domain
        {
            get;
            set;
        }
        public string Pon
        {
            get;
            set;
        }
        public string Hap
        {
            get;
            set;
        }
        public string Pren
        {
            get;
            set;
        }
        public string ParamName
        {
            get;
            set;
        }
        public string ParamValue
        {
            get;
            set;
        }
        public Board2chType boardType
        {
            get;
            set;
        }

        /// <summary>
        /// Every string starts null, and FileSave writes a property only when its value is
        /// non-null, so unset values stay out of the file. boardType is left at its default value.
        /// </summary>
        public Cookie2chInfo()
        {
            Domain = null;
            Hap = null;
            Pon = null;
            Pren = null;
            ParamName = null;
            ParamValue = null;
        }

        
    }
    /// <summary>
    /// Instances come only from getInstance, because the constructor is private.
    /// </summary>
    public class Cookie2chList
    {
        /// <summary>
        /// This class does not apply these file-name constants itself, so fileName must be set
        /// before LoadFile or SaveFile is called.
        /// </summary>
        public const String COOKIE_FILE_NET = "cookie2ch.xml";
        public const String COOKIE_FILE_SC = "cookie2chsc.xml";
        public const String COOKIE_FILE_OPEN = "cookieopen2ch.xml";
        /// <summary>
        /// Property names in the file are compared with these names case-sensitively, and any other
        /// name goes into ParamName/ParamValue.
        /// </summary>
        public const String PARAM_HAP = "HAP";
        public const String PARAM_PON = "PON";
        public const String PARAM_PREN = "PREN";
        public string fileName {
            get;
            set;
        }
        private List<Cookie2chInfo> cookieList;
        public Cookie2chInfo defaultCookie
        {
            get;
            set;
        }
        /// <summary>
        /// Set from the root's version attribute, or to 1 when that attribute is missing or empty.
        /// </summary>
        private decimal FileVersion;
        private Board2chType boardType;
        /// <summary>
        /// Shared by all callers, and null until the first getInstance or an explicit
        /// createCookieList.
        /// </summary>
        private static List<Cookie2chList> cookie2chList = null;
        /// <summary>
        /// Replaces any existing list with three fresh, empty stores, so entries and defaults
        /// already loaded into the old instances are no longer returned by getInstance.
        /// </summary>
        public static void createCookieList()
        {
            cookie2chList = new List<Cookie2chList>();
            Cookie2chList c2l = new Cookie2chList(Board2chType.net);
            cookie2chList.Add(c2l);
            c2l = new Cookie2chList(Board2chType.sc);
            cookie2chList.Add(c2l);
            c2l = new Cookie2chList(Board2chType.open);
            cookie2chList.Add(c2l);
        }
        /// <summary>
        /// Finds the store by a linear search on board type and returns null when no store matches.
        /// </summary>
        public static Cookie2chList getInstance(Board2chType boardType)
        {
            Cookie2chList retCookie = null;
            if (cookie2chList == null)
            {
                createCookieList();
            }
            foreach(Cookie2chList c2l in cookie2chList)
            {
                if(c2l.boardType == boardType)
                {
                    retCookie = c2l;
                    break;
                }
            }
            return retCookie;
        }

        public int count
        {
            get{
                return this.cookieList.Count;
            }
        }
        /// <summary>
        /// Passes the index straight to List, so an index outside 0..count-1 throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public Cookie2chInfo this[int nIndex]
        {
            get
            {
                return this.cookieList[nIndex];
            }
        }
        /// <summary>
        /// Returns the first entry whose Domain equals the argument under ordinal, case-sensitive
        /// comparison, or null when none matches. defaultCookie is not searched.
        /// </summary>
        public Cookie2chInfo this[String domain]
        {
            get{
                Cookie2chInfo retCookie = null;
                foreach (Cookie2chInfo c2l in cookieList)
                {
                    if (c2l.Domain.Equals(domain))
                    {
                        retCookie = c2l;
                        break;
                    }
                }
                return retCookie;
            }
        }
        private Cookie2chList(Board2chType boardType)
        {
            cookieList = new List<Cookie2chInfo>();
            defaultCookie = null;
            this.boardType = boardType;
        }
        /// <summary>
        /// Does nothing when fileName does not exist. Entries already in the list are not removed,
        /// so loading twice appends the file's cookies again. It throws on an element at the wrong
        /// depth, a property outside a cookie or default, or an unparsable version, and the reader
        /// is closed in every case.
        /// </summary>
        public void LoadFile()
        {
            Cookie2chInfo tempCookie = null;
            String tempStr;
            XmlTextReader xmlTextReader = null;
            int count = 0;
            try
            {

                if (!File.Exists(fileName))
                {
                    return;
                }
                xmlTextReader = new XmlTextReader(fileName);
                // Stops the reader from resolving external resources, such as a DTD that the file
                // references.
                xmlTextReader.XmlResolver = null;
                // Consumes the first node, which is the XML declaration that FileSave writes,
                // before the loop reads the rest. A file that starts directly with <lib2ch> would
                // lose its root here, and its first child would then fail the depth check.
                xmlTextReader.Read();
                while (xmlTextReader.Read())
                {
                    if (xmlTextReader.NodeType == XmlNodeType.Element)
                    {
                        // count is the depth of the current element. It rises here for every start
                        // element and falls on that element's end tag, or just below for a
                        // self-closing one. For <lib2ch><cookie domain="d"><property name="HAP"
                        // value="v"/></cookie></lib2ch> it goes 1, 2, 3, back to 2 after the empty
                        // property, then 1 at </cookie> and 0 at </lib2ch>.
                        if (!checkElement(xmlTextReader, ++count))
                        {
                            throw new Exception("2ch設定ファイル不正");
                        }
                        if (xmlTextReader.LocalName.Equals("lib2ch"))
                        {
                            tempStr = xmlTextReader.GetAttribute("version");
                            if (tempStr != null && tempStr.Length > 0)
                            {
                                // Parsed with the invariant culture so that "1.0" is read with a
                                // dot separator whatever the system locale. A non-numeric value
                                // throws FormatException.
                                FileVersion = Decimal.Parse(tempStr, System.Globalization.CultureInfo.InvariantCulture);
                            }
                            else
                            {
                                FileVersion = 1;
                            }
                        }
                        else if (xmlTextReader.LocalName.Equals("default"))
                        {
                            // The default entry keeps a null Domain, and at its end tag it is
                            // stored in defaultCookie rather than in the list.
                            tempCookie = new Cookie2chInfo();
                            tempCookie.Domain = null;
                        }
                        else if (xmlTextReader.LocalName.Equals("cookie"))
                        {
                            tempCookie = new Cookie2chInfo();
                            // A cookie element without a domain attribute gets a null Domain here.
                            tempStr = xmlTextReader.GetAttribute("domain");
                            tempCookie.Domain = tempStr;
                        }
                        else if (xmlTextReader.LocalName.Equals("property"))
                        {
                            if (tempCookie == null)
                            {
                                throw new Exception("2ch設定ファイル不正");
                            }
                            tempStr = xmlTextReader.GetAttribute("name");
                            if (PARAM_HAP.Equals(tempStr))
                            {
                                tempCookie.Hap = xmlTextReader.GetAttribute("value");
                            }
                            else if (PARAM_PON.Equals(tempStr))
                            {
                                tempCookie.Pon = xmlTextReader.GetAttribute("value");
                            }
                            else if (PARAM_PREN.Equals(tempStr))
                            {
                                tempCookie.Pren = xmlTextReader.GetAttribute("value");
                            }
                            else
                            {
                                // Only one extra pair is kept per entry, so a second unrecognised
                                // property overwrites the first.
                                tempCookie.ParamName = tempStr;
                                tempCookie.ParamValue = xmlTextReader.GetAttribute("value");
                            }
                        }
                        // A self-closing element yields no EndElement node, so the depth is
                        // lowered here instead. A self-closing <cookie/> or <default/> is
                        // therefore never stored.
                        if (xmlTextReader.IsEmptyElement)
                        {
                            count--;
                        }
                    }
                    else if (xmlTextReader.NodeType == XmlNodeType.EndElement)
                    {
                        if (xmlTextReader.LocalName.Equals("cookie"))
                        {
                            // At each </cookie> the entry is appended in file order, and entries
                            // with the same domain are all kept.
                            cookieList.Add(tempCookie);
                            tempCookie = null;
                        }
                        else if (xmlTextReader.LocalName.Equals("default"))
                        {
                            // A later default element replaces an earlier one.
                            defaultCookie = tempCookie;
                            tempCookie = null;
                        }
                        // Lowered for every end element, including </property> and </lib2ch>.
                        count--;
                    }
                }

            }
            finally
            {
                if (xmlTextReader != null)
                {
                    xmlTextReader.Close();
                }
            }
        }
        /// <summary>
        /// Returns true only when the element name fits its depth: depth 1 must be lib2ch, depth 2
        /// cookie or default, and depth 3 property. Any depth beyond 3 falls through to false, so
        /// deeper nesting is rejected.
        /// </summary>
        private bool checkElement(XmlTextReader reader, int nCount)
        {
            bool retVal = false;
            switch (nCount)
            {
                case 1:
                    if (reader.LocalName.Equals("lib2ch"))
                    {
                        retVal = true;
                    }
                    break;
                case 2:
                    if (reader.LocalName.Equals("cookie") ||
                        reader.LocalName.Equals("default"))
                    {
                        retVal = true;
                    }
                    break;
                case 3:
                    if (reader.LocalName.Equals("property"))
                    {
                        retVal = true;
                    }
                    break;
            }
            return retVal;

        }
        /// <summary>
        /// Writes the list and defaultCookie to the path in fileName.
        /// </summary>
        public void SaveFile()
        {
            FileSave(fileName);
        }
        /// <summary>
        /// Creates or overwrites stFileName as UTF-8 with a standalone declaration. The default
        /// element comes first, then one cookie element per list entry in list order. A null
        /// property is skipped and reads back as null, while an empty string is written and reads
        /// back as empty. The version written is always 1.0, whatever FileVersion was loaded.
        /// </summary>
        private void FileSave(string stFileName)
        {
            XmlTextWriter writer = null;
            try
            {
                writer = new XmlTextWriter(stFileName, System.Text.Encoding.UTF8);
                writer.Formatting = Formatting.Indented;
                //セーブファイルの属性を書き込みます
                writer.WriteStartDocument(true);

                //ルート要素を開きます
                writer.WriteStartElement("lib2ch");
                writer.WriteAttributeString("version", "1.0");
                if (defaultCookie != null)
                {
                    writer.WriteStartElement("default");

                    if (defaultCookie.Hap != null)
                    {
                        writer.WriteStartElement("property");
                        writer.WriteAttributeString("name", PARAM_HAP);
                        writer.WriteAttributeString("value", defaultCookie.Hap);
                        writer.WriteEndElement();
                    }
                    if (defaultCookie.Pon != null)
                    {
                        writer.WriteStartElement("property");
                        writer.WriteAttributeString("name", PARAM_PON);
                        writer.WriteAttributeString("value", defaultCookie.Pon);
                        writer.WriteEndElement();
                    }
                    if (defaultCookie.Pren != null)
                    {
                        writer.WriteStartElement("property");
                        writer.WriteAttributeString("name", PARAM_PREN);
                        writer.WriteAttributeString("value", defaultCookie.Pren);
                        writer.WriteEndElement();
                    }
                    // ParamValue is written only together with a non-null ParamName, so a
                    // ParamValue set without a name is not saved.
                    if (defaultCookie.ParamName != null)
                    {
                        writer.WriteStartElement("property");
                        writer.WriteAttributeString("name", defaultCookie.ParamName);
                        writer.WriteAttributeString("value", defaultCookie.ParamValue);
                        writer.WriteEndElement();
                    }
                    writer.WriteEndElement();
                }
                foreach (Cookie2chInfo cookie in this.cookieList)
                {
                    writer.WriteStartElement("cookie");
                    // Entries added through Add always have a non-null Domain at this point.
                    writer.WriteAttributeString("domain", cookie.Domain);

                    if (cookie.Hap != null)
                    {
                        writer.WriteStartElement("property");
                        writer.WriteAttributeString("name", PARAM_HAP);
                        writer.WriteAttributeString("value", cookie.Hap);
                        writer.WriteEndElement();
                    }
                    if (cookie.Pon != null)
                    {
                        writer.WriteStartElement("property");
                        writer.WriteAttributeString("name", PARAM_PON);
                        writer.WriteAttributeString("value", cookie.Pon);
                        writer.WriteEndElement();
                    }
                    if (cookie.Pren != null)
                    {
                        writer.WriteStartElement("property");
                        writer.WriteAttributeString("name", PARAM_PREN);
                        writer.WriteAttributeString("value", cookie.Pren);
                        writer.WriteEndElement();
                    }
                    if (cookie.ParamName != null)
                    {
                        writer.WriteStartElement("property");
                        writer.WriteAttributeString("name", cookie.ParamName);
                        writer.WriteAttributeString("value", cookie.ParamValue);
                        writer.WriteEndElement();
                    }
                    writer.WriteEndElement();
                }

                //ルート要素を閉じます
                writer.WriteEndElement();

            }
            finally
            {
                // Flushes and closes even after an exception, which leaves in the file whatever
                // part of the document was already written.
                if (writer != null)
                {
                    writer.Flush();
                    writer.Close();
                }
            }
        }

        /// <summary>
        /// Only entries with a Domain may be added, because the domainless default belongs in
        /// defaultCookie. A domain that is already present is accepted again, and the string
        /// indexer then returns the earlier entry.
        /// </summary>
        public void Add(Cookie2chInfo cookie2chInfo)
        {
            if (cookie2chInfo.Domain == null)
            {
                throw new Exception("このクッキー情報は追加できません。");
            }
            this.cookieList.Add(cookie2chInfo);
        }

    }
}
