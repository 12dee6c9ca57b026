/*
 * Round-trips the program's saved data through files in a temporary data folder: the session list,
 * the template list and record packages. It also covers loading first-format files, saving under a
 * culture that writes decimal commas, and refusing a package entry whose path leaves the
 * extraction folder. Tests that set the process-wide data path share the startup collection, so
 * they never run at the same time.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using DalvoDex.overlay.data;
using DalvoDex.overlay.exception;
using Ionic.Zip;
using Xunit;

namespace DalvoDex.Tests
{
    [Collection("startup")]
    public class HistoryDataTests
    {
        /// <summary>
        /// A Twitter session with a bottom-fixed window position and diffTop 40. These values are
        /// compared after loading.
        /// </summary>
        private static RealiveInfo twitterSession(string name, string hashTag)
        {
            RealiveInfo info = new RealiveInfo();
            info.RealiveName = name;
            info.liveMedia.media = LiveMediaEnum.twitter;
            info.liveMedia.HashTag = hashTag;
            info.appInfo.AppPath = "/usr/bin/xterm";
            info.appInfo.positionMode = PositionMode.targetBottomFixed;
            info.appInfo.diffTop = 40;
            info.scheduleInfo.once = new OnceScheduleInfo();
            return info;
        }

        [Fact]
        public void RealiveList_saves_and_loads_back()
        {
            using (TestDir dir = new TestDir())
            {
                Startup.setPath(dir.Path);
                RealiveList list = new RealiveList();
                list.Add(twitterSession("朝の実況", "#asa"));
                // SaveToFile and LoadFromFile both use the data path set above, so a fresh list
                // reads back what this one wrote.
                list.SaveToFile();

                RealiveList loaded = new RealiveList();
                loaded.LoadFromFile();
                Assert.Equal(1, loaded.Count);
                Assert.Equal(list[0].Id, loaded[0].Id);
                Assert.Equal("朝の実況", loaded[0].RealiveName);
                Assert.Equal(LiveMediaEnum.twitter, loaded[0].liveMedia.media);
                Assert.Equal("#asa", loaded[0].liveMedia.HashTag);
                Assert.Equal("/usr/bin/xterm", loaded[0].appInfo.AppPath);
                Assert.Equal(PositionMode.targetBottomFixed, loaded[0].appInfo.positionMode);
                Assert.Equal(40, loaded[0].appInfo.diffTop);
            }
        }

        [Fact]
        public void first_format_files_load_an_entry_without_an_id_and_a_history_list_without_a_version()
        {
            using (TestDir dir = new TestDir())
            {
                Startup.setPath(dir.Path);
                RealiveList list = new RealiveList();
                list.Add(twitterSession("朝の実況", "#asa"));
                list.Add(twitterSession("夜の実況", "#yoru"));
                list.SaveToFile();
                string file = Path.Combine(dir.Path, "dalvodex_overlay.xml");
                // Turns the saved file into a first-format one: the version attribute becomes 1.0
                // and the second session's id attribute is removed.
                string xml = File.ReadAllText(file).Replace("version=\"" + RealiveList.file_version_str + "\"", "version=\"1.0\"");
                File.WriteAllText(file, xml.Replace("id=\"" + list[1].Id + "\"", ""));
                // A history list with no version attribute.
                File.WriteAllText(Path.Combine(dir.Path, "dalvodex_history.xml"),
                    "<?xml version=\"1.0\"?><historylist><history id=\"h1\" name=\"朝の実況\" /></historylist>");

                RealiveList loaded = new RealiveList();
                loaded.LoadFromFile();
                RealiveHistoryList2 histories = new RealiveHistoryList2(new OptionInfo());
                histories.loadFromFile4();

                Assert.Equal(list[0].Id, loaded[0].Id);
                // The entry without an id gets a fresh one on load, while the first keeps its
                // saved id.
                Assert.False(String.IsNullOrEmpty(loaded[1].Id));
                // With no version attribute, the history list reports file_version_1.
                Assert.Equal(histories.file_version_1, histories.FileVersion);
            }
        }

        [Fact]
        public void files_load_back_under_a_culture_with_a_decimal_comma()
        {
            using (TestDir dir = new TestDir())
            {
                Startup.setPath(dir.Path);
                CultureInfo culture = Thread.CurrentThread.CurrentCulture;
                // de-DE writes decimals with a comma; the list is saved and read back under it.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                try
                {
                    RealiveList list = new RealiveList();
                    list.Add(twitterSession("朝の実況", "#asa"));
                    list.SaveToFile();
                    RealiveList loaded = new RealiveList();
                    loaded.LoadFromFile();
                    Assert.Equal(list[0].Id, loaded[0].Id);
                }
                finally
                {
                    // The culture is restored even when an assertion fails, so later work on this
                    // thread runs under the original culture.
                    Thread.CurrentThread.CurrentCulture = culture;
                }
            }
        }

        [Fact]
        public void TemplateList_saves_and_loads_back()
        {
            using (TestDir dir = new TestDir())
            {
                Startup.setPath(dir.Path);
                // getInstance returns one shared list, so it is cleared before the test and again
                // at its end.
                TemplateList templates = TemplateList.getInstance();
                templates.templates.Clear();
                TemplateInfo saved = templates.Add("テレビ", twitterSession("x", "#x").appInfo);
                templates.saveToFile();

                templates.templates.Clear();
                templates.loadFromFile();
                Assert.Equal(1, templates.Count);
                TemplateInfo loaded = templates.templates[0];
                Assert.Equal(saved.Id, loaded.Id);
                Assert.Equal("テレビ", loaded.name);
                Assert.Equal("/usr/bin/xterm", loaded.appInfo.AppPath);
                Assert.Equal(PositionMode.targetBottomFixed, loaded.appInfo.positionMode);
                Assert.Equal(40, loaded.appInfo.diffTop);
                // checkName is false for a name another template already has, and true when the
                // template holding that name is the one passed in.
                Assert.False(templates.checkName("テレビ", null));
                Assert.True(templates.checkName("テレビ", loaded));
                templates.templates.Clear();
            }
        }

        [Fact]
        public void a_package_from_createPackage_loads_back()
        {
            using (TestDir dir = new TestDir())
            {
                RealiveInfo session = twitterSession("夜の実況", "#yoru");
                // makeId gives the session an id before a history is made from it.
                new RealiveList().makeId(session);
                RealiveHistory history = new RealiveHistory(new RealiveHistoryList(new OptionInfo()), session, new OptionInfo());
                history.startDate = new DateTime(2026, 1, 2, 21, 0, 0);
                history.endDate = new DateTime(2026, 1, 2, 22, 0, 0);
                // This text is compared exactly after the package is loaded.
                File.WriteAllText(dir.file("comments.json"), "{\"results\":[]}\n");
                history.fileList.Add(dir.file("comments.json"));
                NGInfo ng = new NGInfo();
                ng.ngType = NGInfoType.comment;
                ng.text = "荒らし.*";
                ng.isRegExp = true;
                history.ngList.Add(ng);
                RecordPackageInfo package = new RecordPackageInfo();
                package.fileName = dir.file("yoru.rpk");
                package.isNGList = true;
                history.createPackage(package);

                RealiveHistory loaded = new RealiveHistory();
                try
                {
                    // Loading unpacks into a temporary directory and fileList points there; the
                    // finally removes it even when an assertion fails.
                    loaded.loadPackageFile(package.fileName);
                    Assert.Equal(history.historyId, loaded.historyId);
                    Assert.Equal("夜の実況", loaded.realiveInfo.RealiveName);
                    Assert.Equal("#yoru", loaded.realiveInfo.liveMedia.HashTag);
                    Assert.Equal(history.endDate, loaded.endDate);
                    Assert.Single(loaded.ngList);
                    Assert.True(loaded.ngList[0].isRegExp);
                    Assert.Equal("荒らし.*", loaded.ngList[0].text);
                    Assert.Single(loaded.fileList);
                    Assert.Equal("{\"results\":[]}\n", File.ReadAllText(loaded.fileList[0]));
                }
                finally
                {
                    loaded.deleteTmpDirectory();
                }
            }
        }

        [Fact]
        public void a_package_entry_that_escapes_its_folder_is_refused()
        {
            using (TestDir dir = new TestDir())
            {
                // The entry name climbs two folders above the folder entries are unpacked into;
                // the Guid keeps the name unique between runs.
                string evil = "../../evil" + Guid.NewGuid().ToString("N") + ".txt";
                using (ZipFile zip = new ZipFile())
                {
                    // A recordInfo entry is present, so the package differs from a valid one only
                    // by the escaping entry.
                    zip.AddEntry("REC-INF/recordInfo.xml", "<recordInfo/>");
                    zip.AddEntry(evil, "x");
                    zip.Save(dir.file("evil.rpk"));
                }
                RealiveHistory loaded = new RealiveHistory();
                try
                {
                    TCException refused = Assert.Throws<TCException>(() => loaded.loadPackageFile(dir.file("evil.rpk")));
                    Assert.Equal("不正な実況履歴パッケージです。", refused.Message);
                    // The refused load also leaves isLoadError set.
                    Assert.True(loaded.isLoadError);
                }
                finally
                {
                    // deleteTmpDirectory runs after a refused load as well as after a good one.
                    loaded.deleteTmpDirectory();
                }
            }
        }
    }
}
