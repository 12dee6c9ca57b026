using System;
using DalvoDex.overlay.utils;

namespace DalvoDex.overlay.data
{
	/// <summary>
	/// Serializable settings for the live comment files and list filtering.
	/// </summary>
	[Serializable]
	public class OptionRealive
	{
		/// <summary>
		/// ライブコメントファイルが保管されているパス
		/// </summary>
		public string LiveCommentPath { get; set; }
		
		/// <summary>
		/// ライブコメントファイルの容量（MB）
		/// </summary>
		public int LiveCommentFileSize { get; set; }

		/// <summary>
		/// カウントダウン間隔
		/// </summary>
		public int CountDownInterval { get; set; }


		/// <summary>
		/// コメントリストボックスの制限。
		/// 0の場合は無制限。
		/// 制限数を超えると一番下から順に表示削除する
		/// 
		/// </summary>
		public int CommentListboxLimit { get; set; }


		/// <summary>
		/// 2ちゃんねる 不可視AAモードフラグ
		/// </summary>
		public bool NotVisibleAAFlag { get; set; }

		/// <summary>
		/// 不可視AAとして除外フラグ
		/// </summary>
		public string AAChars { get; set; }

		/// <summary>
		/// 最低AA文字数。
		/// 0の場合は無制限。
		/// 文字数指定よりも多い場合、以下の文字だけの場合はAA判定してＮＧワードにしてしてしまう
		/// 文字数＜最低文字数　NG
		/// 文字数≧最低文字数　OK
		/// </summary>
		public int LeastAACharCount { get; set; }

		public OptionRealive()
		{
			// The default folder sits under the startup path, so it follows wherever the program
			// is run from.
			LiveCommentPath = TenUtils.getStartupPath() + "\\liveComment";
			// Size is in MB, as the property summary says; 10 means 10 MB.
			LiveCommentFileSize = 10;

			// カウントダウンの間隔
			CountDownInterval = 60;

			// コメントリストボックスの制限値
			CommentListboxLimit = 1000;

			// 不可視AAは非表示とする
			NotVisibleAAFlag = false;

			// 不可視AAフィルタ文字列
			AAChars = "";

			// 最低AA文字数
			LeastAACharCount = 10;
		}

		/// <summary>
		/// Every field is copied, so the copy matches this instance without depending on the
		/// constructor defaults.
		/// </summary>
		public OptionRealive Clone()
		{
			OptionRealive option = new OptionRealive();
			option.CommentListboxLimit = this.CommentListboxLimit;
			option.CountDownInterval = this.CountDownInterval;
			option.LeastAACharCount = this.LeastAACharCount;
			option.LiveCommentFileSize = this.LiveCommentFileSize;
			option.LiveCommentPath = this.LiveCommentPath;
			option.NotVisibleAAFlag = this.NotVisibleAAFlag;
			option.AAChars = this.AAChars;

			return option;

		}

		/// <summary>
		/// Always returns false, whatever the argument holds.
		/// </summary>
		public bool isModified(OptionRealive optionRealive)
		{
			return false;
		}
	}
}
