using System.Drawing;
using DalvoDex.overlay.utils;
namespace DalvoDex.overlay.data
{
	/// <summary>
	/// ライブコメントに指定されているコマンド解析結果
	/// </summary>
	public class RealiveCommandInfo
	{
		/// <summary>
		/// コメントのフォントサイズ
		/// </summary>
		public CommentSizeMode fontSize { get; set; }

		/// <summary>
		/// コメントのフォントサイズがデフォルト値を利用している？
		/// </summary>
		public bool isDefaultFontSize { get; set; }

		/// <summary>
		/// コメントの表示位置
		/// </summary>
		public CommentViewMode viewPos { get; set; }

		/// <summary>
		/// コメントの表示位置がデフォルト値を利用している？
		/// </summary>
		public bool isDefaultViewPos { get; set; }

		/// <summary>
		/// コメントの文字色
		/// </summary>
		public Color commentColor { get; set; }

		/// <summary>
		/// コメントの色がデフォルト値を利用している？
		/// </summary>
		public bool isDefaultColor { get; set; }

		/// <summary>
		/// Every attribute starts as its default with the matching flag set, so a command that
		/// names nothing matches any comment.
		/// </summary>
		public RealiveCommandInfo()
		{
			this.fontSize = CommentSizeMode.normal;
			this.viewPos = CommentViewMode.normal;
			this.commentColor = Color.White;
			this.isDefaultColor = true;
			this.isDefaultFontSize = true;
			this.isDefaultViewPos = true;
		}
	}
}
