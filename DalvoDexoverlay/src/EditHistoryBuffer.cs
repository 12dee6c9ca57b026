using System.Windows.Forms;

namespace DalvoDex.overlay
{
	/// <summary>
	/// 実況履歴の管理画面で切り取りまたはコピーしたノードの情報です。
	/// </summary>
	public class EditHistoryBuffer
	{
		/// <summary>
		/// 切り取りまたはコピーしたノード
		/// </summary>
		public TreeNode Target { get; set; }

		/// <summary>
		/// 実況履歴の場合、切り取りまたはコピーしたときに選択していたカテゴリのノード
		/// </summary>
		public TreeNode ParentNode { get; set; }

		/// <summary>
		/// 0:切り取り 1:コピー
		/// </summary>
		public int OrderType { get; set; }

		/// <summary>
		/// 0:カテゴリ 1:実況履歴
		/// </summary>
		public int TargetType { get; set; }

		/// <summary>
		/// 貼りつけが済み、バッファーを破棄する場合はtrue
		/// </summary>
		public bool Terminate { get; set; }

		/// <summary>
		/// カテゴリを切り取りまたはコピーします。
		/// </summary>
		public EditHistoryBuffer(TreeNode target, int orderType)
		{
			this.Target = target;
			this.ParentNode = null;
			this.OrderType = orderType;
			this.TargetType = 0;
			this.Terminate = false;
		}

		/// <summary>
		/// 実況履歴を切り取りまたはコピーします。
		/// </summary>
		public EditHistoryBuffer(TreeNode target, TreeNode parentNode, int orderType)
		{
			this.Target = target;
			this.ParentNode = parentNode;
			this.OrderType = orderType;
			this.TargetType = 1;
			this.Terminate = false;
		}
	}
}
