using System;
using System.Windows.Forms;
using DalvoDex.overlay;
using DalvoDex.overlay.data;
using Xunit;

namespace DalvoDex.Tests
{
    [Collection("startup")]
    public class OptionDlgTests
    {
        private static T control<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Shows the dialog, lets edit fill it in and presses OK; a message box it raises is closed
        /// by a timer. Returns what ShowDialog returns; stayedOpen tells whether the dialog was
        /// still open after OK, so the test had to close it.
        /// </summary>
        private static DialogResult pressOk(OptionDlg dlg, Action<OptionDlg> edit, out bool messageShown, out bool stayedOpen)
        {
            bool shown = false;
            bool closedByTest = false;
            Timer closer = new Timer();
            closer.Interval = 200;
            closer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (form != dlg)
                    {
                        shown = true;
                        form.Close();
                        return;
                    }
                }
            };
            Timer after = new Timer();
            after.Interval = 500;
            after.Tick += (s, e) =>
            {
                after.Stop();
                closedByTest = true;
                dlg.Close();
            };
            dlg.Shown += (s, e) =>
            {
                // The defaults name a font that is not installed here, so a font must be chosen.
                control<ComboBox>(dlg, "cmbSmallFont").SelectedIndex = 0;
                control<ComboBox>(dlg, "cmbNormalFont").SelectedIndex = 0;
                control<ComboBox>(dlg, "cmbLargeFont").SelectedIndex = 0;
                edit(dlg);
                closer.Start();
                control<Button>(dlg, "btnOk").PerformClick();
                closer.Stop();
                after.Start();
            };
            DialogResult result = dlg.ShowDialog();
            after.Stop();
            messageShown = shown;
            stayedOpen = closedByTest;
            return result;
        }

        [Fact]
        public void a_setting_changed_in_OptionDlg_is_saved_and_read_back()
        {
            using (TestDir dir = new TestDir())
            {
                Startup.setPath(dir.Path);
                OptionInfo option = new OptionInfo();
                bool messageShown;
                bool stayedOpen;
                DialogResult result = pressOk(new OptionDlg(option), dlg =>
                {
                    control<NumericUpDown>(dlg, "numCountDown").Value = 120;
                    control<TextBox>(dlg, "txtNicoMail").Text = "viewer@localhost";
                    control<CheckBox>(dlg, "chkCountFilter").Checked = true;
                    control<NumericUpDown>(dlg, "numCountLimit").Value = 7;
                }, out messageShown, out stayedOpen);
                Assert.Equal(DialogResult.OK, result);
                Assert.False(messageShown);
                Assert.False(stayedOpen);
                option.saveToFile();

                OptionInfo loaded = new OptionInfo();
                loaded.loadFromFile();
                Assert.Equal(option.smallFont, loaded.smallFont);
                Assert.Equal(120, loaded.realive.CountDownInterval);
                Assert.Equal("viewer@localhost", loaded.optionNico.loginMailAddress);
                Assert.True(loaded.isCountFilter);
                Assert.Equal(7, loaded.countFilter.limitCount);
                Assert.Null(loaded.option2chnet);
                Assert.NotNull(loaded.trialCode);
            }
        }

        [Fact]
        public void a_share_code_is_refused_and_the_dialog_stays_open()
        {
            OptionInfo option = new OptionInfo();
            bool messageShown;
            bool stayedOpen;
            DialogResult result = pressOk(new OptionDlg(option), dlg =>
            {
                control<TextBox>(dlg, "txtShareCode").Text = "ABCD-EFGH-IJKL-MNOP";
                control<NumericUpDown>(dlg, "numCountDown").Value = 120;
            }, out messageShown, out stayedOpen);
            Assert.True(stayedOpen);
            Assert.NotEqual(DialogResult.OK, result);
            Assert.True(messageShown);
            Assert.Null(option.shareCode);
            Assert.False(option.isShareWare);
            Assert.Equal(60, option.realive.CountDownInterval);
        }
    }
}
