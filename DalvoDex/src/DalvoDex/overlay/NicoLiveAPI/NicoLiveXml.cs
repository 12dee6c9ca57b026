/*
 * Reads an XML document from a URL and turns every chat element in it into a NicoLiveComment,
 * parsing the numeric and flag attributes along the way.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Xml;
using System.Xml.Linq;

namespace DalvoDex.overlay.NicoLiveAPI
{
    public class NicoLiveXml
    {

        public DateTime startTime { get; set; }


        public List<NicoLiveComment> load(String url)
        {

            XDocument doc;
            // DOCTYPE declarations in the fetched document are skipped rather than processed, and
            // the reader is disposed once the whole tree is in memory.
            using (XmlReader reader = XmlReader.Create(url, new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore }))
            {
                doc = XDocument.Load(reader);
            }

            // Descendants finds chat elements at any depth. A missing thread, no, vpos, date or
            // user_id attribute throws, as does a non-numeric value where one is parsed, and then
            // no list is returned.
            return doc.Descendants("chat").Select(item =>
            {
                NicoLiveComment cmt = new NicoLiveComment();
                cmt.thread = item.Attribute("thread").Value;
                cmt.no = int.Parse(item.Attribute("no").Value);
                cmt.vpos = int.Parse(item.Attribute("vpos").Value);
                cmt.date = NicoLiveUtils.getUnixDateTime(long.Parse(item.Attribute("date").Value));
                cmt.mail = item.Attribute("mail") != null ? item.Attribute("mail").Value : null;
                cmt.userId = item.Attribute("user_id").Value;
                cmt.comment = item.Value;
                // Anonymity and premium are true only for the exact string "1"; an absent
                // attribute or "0" gives false.
                cmt.anonymity = item.Attribute("anonymity") != null && "1".Equals(item.Attribute("anonymity").Value);
                cmt.premium = item.Attribute("premium") != null && "1".Equals(item.Attribute("premium").Value);

                return cmt;
            }).ToList();

        }



    }
}
