/*
 * Checks OptionDlg in two outcomes. In the first, a filled-in dialog is accepted with OK, and its
 * settings survive a save and a reload of OptionInfo from the data folder. In the second, a share
 * code is refused, the dialog stays open and the options keep their defaults. Each test queues its
 * UiDriver steps before the blocking ShowDialog call, because the steps only run on timer ticks
 * inside that modal loop.
 */
using System.Windows.Forms;
using DalvoDex.overlay;
using DalvoDex.overlay.data;
using Xunit;

using DalvoDex.Tests.Main;

namespace DalvoDex.Tests
{
    [Collection("startup")]
    public class OptionDlgTests
    {
        [Fact]
        public void a_setting_changed_in_OptionDlg_is_saved_and_read_back()
        {
            using (TestDir dir = new TestDir())
            using (UiDriver ui = new UiDriver())
            {
                Startup.setPath(dir.Path);
                OptionInfo option = new OptionInfo();
                ui.then<OptionDlg>(dlg =>
                {
                    UiDriver.get<TextBox>(dlg, "txtNicoMail").Text = "viewer@localhost";
                    UiDriver.get<CheckBox>(dlg, "chkCountFilter").Checked = true;
                    UiDriver.get<NumericUpDown>(dlg, "numCountLimit").Value = 7;
                    // The 120 passed to pressOk comes back as realive.CountDownInterval after the
                    // reload.
                    MainStartTests.pressOk(dlg, 120);
                });
                DialogResult result = new OptionDlg(option).ShowDialog();
                Assert.Equal(DialogResult.OK, result);
                Assert.True(ui.done);
                Assert.Empty(ui.messages);
                // The file is written explicitly here, before a fresh OptionInfo reads it back.
                option.saveToFile();

                OptionInfo loaded = new OptionInfo();
                loaded.loadFromFile();
                Assert.Equal(option.smallFont, loaded.smallFont);
                Assert.Equal(120, loaded.realive.CountDownInterval);
                Assert.Equal("viewer@localhost", loaded.optionNico.loginMailAddress);
                Assert.True(loaded.isCountFilter);
                Assert.Equal(7, loaded.countFilter.limitCount);
                // option2chnet stays null and trialCode is set after the round trip, although the
                // dialog step never touched either.
                Assert.Null(loaded.option2chnet);
                Assert.NotNull(loaded.trialCode);
            }
        }

        [Fact]
        public void a_share_code_is_refused_and_the_dialog_stays_open()
        {
            using (UiDriver ui = new UiDriver())
            {
                OptionInfo option = new OptionInfo();
                bool stayedOpen = false;
                ui.then<OptionDlg>(dlg =>
                {
                    UiDriver.get<TextBox>(dlg, "txtShareCode").Text = "ABCD-EFGH-IJKL-MNOP";
                    MainStartTests.pressOk(dlg, 120);
                }).answer(DialogResult.OK).then<OptionDlg>(dlg => { stayedOpen = true; dlg.Close(); });
                DialogResult result = new OptionDlg(option).ShowDialog();
                Assert.True(stayedOpen);
                Assert.NotEqual(DialogResult.OK, result);
                Assert.StartsWith("シェアウェアコードの認証に失敗しました。", Assert.Single(ui.messages));
                Assert.Null(option.shareCode);
                Assert.False(option.isShareWare);
                // The 120 given to pressOk was not applied either: the interval keeps 60, the
                // value a new OptionInfo has here.
                Assert.Equal(60, option.realive.CountDownInterval);
            }
        }
    }
}
