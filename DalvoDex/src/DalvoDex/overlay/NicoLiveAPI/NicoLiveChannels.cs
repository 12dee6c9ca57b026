/*
 * Downloads the channel list document and splits it into three lists of ordinary, radio and BS
 * channels. Each entry carries a video id plus its thread's id, last_res and force values. The
 * lists start empty and are replaced wholesale on every getChannels call.
 */
namespace DalvoDex.overlay.NicoLiveAPI
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;

    public class NicoLiveChannels
    {
        public List<NicoChannelListInfo> channels { get; private set; }

        public List<NicoRadioChannelListInfo> radioChannels { get; private set; }

        public List<NicoBsChannelListInfo> bsChannels { get; private set; }

        private const string nico_getchannels_url = "http://jk.nicovideo.jp/api/v2_app/getchannels";

        public NicoLiveChannels()
        {
            this.channels = new List<NicoChannelListInfo>();
            this.bsChannels = new List<NicoBsChannelListInfo>();
            this.radioChannels = new List<NicoRadioChannelListInfo>();
        }

        public void getChannels()
        {
            // XDocument.Load fetches and parses synchronously, and a network or XML error reaches
            // the caller. The three lists are assigned one after another, so a failure in a later
            // query leaves the earlier lists already replaced.
            XDocument x = XDocument.Load(nico_getchannels_url);

            //en-Queryの利用の方が後々楽。
            this.channels = (from item in x.Descendants()
                          where item.Name.LocalName == "channel"
                          select new NicoChannelListInfo
                          {
                              channelId = int.Parse(item.Element("id").Value),
                              no = int.Parse(item.Element("no").Value),
                              channelName = item.Element("name").Value,
                              videoId = item.Element("video").Value,
                              threadInfo = {
                    threadId = item.Element("thread").Element("id").Value,
                    lastRes = item.Element("thread").Element("last_res").Value,
                    force = item.Element("thread").Element("force").Value
                }
                          }).ToList();
            // Radio entries also carry radiko_id but have no channel number.
            this.radioChannels = (from item in x.Descendants()
                     where item.Name.LocalName == "radio_channel"
                     select new NicoRadioChannelListInfo
                     {
                         channelId = int.Parse(item.Element("id").Value),
                         channelName = item.Element("name").Value,
                         videoId = item.Element("video").Value,
                         radikoId = item.Element("radiko_id").Value,
                         threadInfo = {
                    threadId = item.Element("thread").Element("id").Value,
                    lastRes = item.Element("thread").Element("last_res").Value,
                    force = item.Element("thread").Element("force").Value
                }
                     }).ToList();
            // BS entries have neither a channel number nor radiko_id.
            this.bsChannels = (from item in x.Descendants()
                     where item.Name.LocalName == "bs_channel"
                     select new NicoBsChannelListInfo
                     {
                         channelId = int.Parse(item.Element("id").Value),
                         channelName = item.Element("name").Value,
                         videoId = item.Element("video").Value,
                         threadInfo = {
                    threadId = item.Element("thread").Element("id").Value,
                    lastRes = item.Element("thread").Element("last_res").Value,
                    force = item.Element("thread").Element("force").Value
                }
                     }).ToList();
        }
    }
}
