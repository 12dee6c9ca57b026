/*
 * Exercises NG filtering: NGUtils.ngCheck2ch matching articles against NG entries,
 * PenaltyOutList.limitReset trimming the comments a penalty rule counts, and NGBox's checks on a
 * new or edited entry. The helpers article and ng build minimal ArticleInfo and NGInfo values.
 * pressOk drives a modal NGBox from its Shown event, so the dialog's own validation and error
 * boxes run as they would for a user clicking OK.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DalvoDex.overlay;
using DalvoDex.overlay.data;
using DalvoDex.overlay.utils;
using Quarivex.lib.lib2ch;
using Xunit;

using DalvoDex.Tests.Main;

namespace DalvoDex.Tests
{
    public class NGTests
    {
        /// <summary>
        /// Only id and contents are set on the article; the board, thread list and thread come from
        /// fixed constructor values on a loopback address.
        /// </summary>
        private static ArticleInfo article(string id, string contents)
        {
            ArticleInfo articleInfo = new ArticleInfo(new ThreadInfo(new ThreadListInfo(new Board2chInfo("実況", "http://127.0.0.1/livejupiter/", Board2chType.sc), "1.dat", "実況スレ", 1)));
            articleInfo.id = id;
            articleInfo.contents = contents;
            return articleInfo;
        }

        private static NGInfo ng(NGInfoType type, string text, bool isRegExp)
        {
            NGInfo info = new NGInfo();
            info.ngType = type;
            info.text = text;
            info.isRegExp = isRegExp;
            return info;
        }

        [Fact]
        public void NGUtils_blocks_an_NG_id_and_an_NG_regular_expression_comment()
        {
            RealiveHistory history = new RealiveHistory(new RealiveHistoryList(new OptionInfo()), new RealiveInfo(), new OptionInfo());
            // The id rule goes into the options' list and the comment rule into the history's own
            // list, so the assertions below show that both lists are consulted.
            history.optionInfo.ngList.Add(ng(NGInfoType.id, "AbCd1234", false));
            history.ngList.Add(ng(NGInfoType.comment, "^うp.+まだ", true));

            Assert.True(NGUtils.ngCheck2ch(history, article("AbCd1234", "こんばんは")));
            // "うpはまだ？" starts with うp, has "は" for .+ and then まだ, so the anchored pattern
            // matches.
            Assert.True(NGUtils.ngCheck2ch(history, article("Zz99", "うpはまだ？")));
            // Neither rule applies: "AbCd123" is one character short of the NG id, and the text
            // does not start with うp.
            Assert.False(NGUtils.ngCheck2ch(history, article("AbCd123", "まだうpしない")));
            Assert.True(NGUtils.isNGId("AbCd1234", history));
        }

        [Fact]
        public void the_penalty_reset_forgets_the_comments_older_than_the_interval_in_seconds()
        {
            RealiveHistory history = new RealiveHistory(new RealiveHistoryList(new OptionInfo()), new RealiveInfo(), new OptionInfo());
            PenaltyOutList penalty = new PenaltyOutList(history);
            // 5 comments within 10 seconds put a user out.
            PenaltyOut rule = new PenaltyOut { limitCount = 5, limitInterval = 10 };
            // dateStr is formatted with the invariant culture, so the (ddd) day name is English
            // whatever the machine's locale.
            Func<int, RealiveComment> comment = secondsAgo =>
            {
                ArticleInfo articleInfo = article("AbCd1234", "うp");
                articleInfo.dateStr = DateTime.Now.AddSeconds(-secondsAgo).ToString("yyyy/MM/dd(ddd) HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
                return new NichComment(articleInfo, history.optionInfo, null);
            };
            // The count entry holds one 30-second-old comment and one fresh one; the comment and
            // command entries hold only the old one.
            penalty.countFilterList.Add(new PenaltyCountInfo { id = "AbCd1234", penaltyOut = rule, commentList = { comment(30), comment(0) } });
            penalty.commentFilterList.Add(new PenaltyCommentInfo { id = "AbCd1234", penaltyOut = rule, commentList = { comment(30) } });
            penalty.commandFilterList.Add(new PenaltyCommandInfo { id = "AbCd1234", penaltyOut = rule, commentList = { comment(30) } });

            // With limitInterval 10, the 30-second comment falls outside the window: the count
            // entry keeps only the fresh comment, and the comment and command entries are removed
            // entirely.
            penalty.limitReset();

            Assert.Single(penalty.countFilterList[0].commentList);
            Assert.Empty(penalty.commentFilterList);
            Assert.Empty(penalty.commandFilterList);
        }

        /// <summary>
        /// Shows the dialog, types into it and presses OK, answering the error box it raises.
        /// Returns the dialog's result after OK (None while it stays open).
        /// </summary>
        private static DialogResult pressOk(NGBox box, string text, bool isRegExp, out List<string> errors)
        {
            List<string> shown = null;
            DialogResult resultAfterOk = DialogResult.None;
            // ShowDialog blocks, so typing and clicking happen in the Shown handler while the
            // dialog's message loop runs.
            box.Shown += (s, e) =>
            {
                ((TextBox)box.Controls.Find("txtNGText", true)[0]).Text = text;
                ((CheckBox)box.Controls.Find("chkRegExp", true)[0]).Checked = isRegExp;
                // answeringYes runs the click and returns the texts of the message boxes it
                // answered, an empty list when none appeared.
                shown = UiDriver.answeringYes(() => ((Button)box.Controls.Find("btnOk", true)[0]).PerformClick());
                // The result is read before Close, because closing a dialog that is still open
                // would replace it.
                resultAfterOk = box.DialogResult;
                if (box.Visible)
                {
                    box.Close();
                }
            };
            box.ShowDialog();
            errors = shown;
            return resultAfterOk;
        }

        [Fact]
        public void NGBox_refuses_an_invalid_regular_expression_and_a_duplicate()
        {
            ListView list = new ListView();
            list.Items.Add("comment").Tag = ng(NGInfoType.comment, "ネタバレ", false);
            List<string> errors;

            NGBox invalid = new NGBox(list);
            // "(うp" has an unbalanced parenthesis, so OK is refused, the dialog stays open and no
            // ngInfo is produced.
            Assert.Equal(DialogResult.None, pressOk(invalid, "(うp", true, out errors));
            Assert.Equal(new[] { "正規表現が正しくありません。" }, errors);
            Assert.Null(invalid.ngInfo);

            NGBox valid = new NGBox(list);
            Assert.Equal(DialogResult.OK, pressOk(valid, "(うp)+", true, out errors));
            Assert.Empty(errors);
            Assert.Equal("(うp)+", valid.ngInfo.text);
            Assert.True(valid.ngInfo.isRegExp);

            NGInfo edited = (NGInfo)list.Items[0].Tag;
            NGBox sameEntry = new NGBox(list, edited);
            list.Items.Add("comment").Tag = ng(NGInfoType.comment, "ネタバレ2", false);
            NGBox clash = new NGBox(list, edited);
            // Editing an entry to its own text is not a duplicate, while clash picks the text of
            // the second entry added at the line above.
            Assert.Equal(DialogResult.OK, pressOk(sameEntry, "ネタバレ", false, out errors));
            Assert.Equal(DialogResult.None, pressOk(clash, "ネタバレ2", false, out errors));
            Assert.Equal(new[] { "既に登録されているNG情報です。" }, errors);

            // During a session the ids put out by the penalty filter after the dialog opened
            // (beyond openNgCount) are not in the list, but still count.
            RealiveHistory history = new RealiveHistory(new RealiveHistoryList(new OptionInfo()), new RealiveInfo(), new OptionInfo());
            NGInfo penaltyOut = ng(NGInfoType.id, "Spam01", false);
            penaltyOut.isPenultyOut = true;
            history.ngList.Add(penaltyOut);
            // This NGBox is built from the history with an empty list view and openNgCount 0, so
            // the penalty entry in history.ngList is the only existing one.
            NGBox during = new NGBox(history, new ListView(), 0);
            ((ComboBox)during.Controls.Find("cmbNGType", true)[0]).SelectedIndex = 0;
            Assert.Equal(DialogResult.None, pressOk(during, "Spam01", false, out errors));
            Assert.Equal(new[] { "既に登録されているNG情報です。" }, errors);
        }
    }
}
