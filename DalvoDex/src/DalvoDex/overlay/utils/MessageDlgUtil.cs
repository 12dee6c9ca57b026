/*
 * Wraps MessageBox.Show so each kind of message always gets the same buttons and icon: warnings
 * and errors get a single OK button, confirmations get Yes/No with the warning icon, and
 * information messages get OK with the information icon. Each kind has two overloads, one taking
 * an explicit caption and one reusing the owner's Text as the title. The class holds no state, so
 * its methods can be called in any order.
 */
namespace DalvoDex.overlay.utils
{
    using System.Windows.Forms;

    /// <summary>
    /// メッセージBOXユーティリティ
    /// </summary>
    public class MessageDlgUtil
    {
        #region 警告系

        #region ShowWarningMessage
        /// <summary>
        /// 警告メッセージを表示
        /// </summary>
        /// <param name="owner">表示元</param>
        /// <param name="message">警告メッセージ</param>
        /// <param name="caption">タイトル</param>
        public static void ShowWarningMessage(Control owner, string message, string caption)
        {
            MessageBox.Show(owner, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// 警告メッセージを表示
        /// </summary>
        /// <param name="owner">表示元</param>
        /// <param name="message">警告メッセージ</param>
        public static void ShowWarningMessage(Control owner, string message)
        {
            // This overload reads owner.Text for the title, so it needs a non-null owner; the
            // three-argument form only passes owner on to MessageBox.Show.
            MessageBox.Show(owner, message, owner.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
        #endregion

        #region ShowConfirmMessage
        /// <summary>
        /// 確認メッセージを表示し、押下したボタンを返す
        /// </summary>
        /// <param name="owner">表示元</param>
        /// <param name="message">確認メッセージ</param>
        /// <param name="caption">タイトル</param>
        public static DialogResult ShowConfirmMessage(Control owner, string message, string caption)
        {
            // The result is the button the user pressed, so callers should compare it with
            // DialogResult.Yes instead of testing for No.
            DialogResult result = MessageBox.Show(owner, message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

            return result;
        }

        /// <summary>
        /// 確認メッセージを表示し、押下したボタンを返す
        /// </summary>
        /// <param name="owner">表示元</param>
        /// <param name="message">確認メッセージ</param>
        public static DialogResult ShowConfirmMessage(Control owner, string message)
        {
            // Same as the overload above, except the caption comes from owner.Text, so owner must
            // not be null.
            DialogResult result = MessageBox.Show(owner, message, owner.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

            return result;
        }
        #endregion

        #endregion

        #region エラー系

        #region ShowErrorMessage
        /// <summary>
        /// エラーメッセージを表示
        /// </summary>
        /// <param name="owner">表示元</param>
        /// <param name="message">エラーメッセージ</param>
        /// <param name="caption">タイトル</param>
        public static void ShowErrorMessage(Control owner, string message, string caption)
        {
            MessageBox.Show(owner, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// エラーメッセージを表示
        /// </summary>
        /// <param name="owner">表示元</param>
        /// <param name="message">エラーメッセージ</param>
        public static void ShowErrorMessage(Control owner, string message)
        {
            MessageBox.Show(owner, message, owner.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        #endregion

        #endregion

        #region インフォメーション系

        #region ShowInfoMessage
        /// <summary>
        /// インフォメーションメッセージを表示
        /// </summary>
        /// <param name="message">メッセージ</param>
        /// <param name="caption">タイトル</param>
        public static void ShowInfoMessage(string message, string caption)
        {
            // This is the only overload that passes no owner, so the box is not tied to any
            // particular window.
            MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// インフォメーションメッセージを表示
        /// </summary>
        /// <param name="owner">表示元</param>
        /// <param name="message">メッセージ</param>
        public static void ShowInfoMessage(Control owner, string message)
        {
            MessageBox.Show(owner, message, owner.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        #endregion

        #endregion
    }
}
