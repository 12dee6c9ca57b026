/*
 * Holds one template: an Id, a display name, its ApplicationInfo and an optional context-menu
 * item. TemplateList builds these while reading the template XML and assigns the Id when one is
 * added.
 */
using System.Windows.Forms;

using DalvoDex.overlay.utils;

namespace DalvoDex.overlay.data
{
    /// <summary>
    /// テンプレート情報
    /// </summary>
    public class TemplateInfo
    {
        /// <summary>
        /// テンプレートID（ファイルバージョンが変わっても不変のもの）
        /// </summary>
        public string Id { get; set; }

        #region テンプレート名
        public string name  { get; set; }
        #endregion

        #region ApplicationInfo
        public ApplicationInfo appInfo { get; set; }
        #endregion

        #region コンテキストメニュー表示用
        public ToolStripMenuItem menuItem { get; set; }
        #endregion

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public TemplateInfo()
        {
            this.name = null;
            this.appInfo = new ApplicationInfo();
            this.menuItem = null;
            this.Id = null;
        }

        public TemplateInfo(string name, ApplicationInfo pAppInfo)
        {
            this.name = name;
            // Stores pAppInfo.basicClone() rather than pAppInfo itself; Id stays null until
            // TemplateList.Add sets it.
            this.appInfo = pAppInfo.basicClone();
            this.menuItem = null;
            this.Id = null;
        }

        /// <summary>
        /// Returns name, which is null for a default-constructed template.
        /// </summary>
        public override string ToString()
        {
            return name;
        }
    }
}
