/*
 * Base implementation of a single live comment: it stores the text and metadata, the display
 * flags, and the geometry and font used to draw it. Setup runs in a fixed order. First,
 * commandAnalyze turns the mail command string into a color, position and size, and builds the
 * matching Font from the options. Then setLabelSize measures the comment with that font to fill
 * Width and Height. init performs the measurement once per comment, while resetInit parses and
 * measures again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Web;
using DalvoDex.overlay.utils;

namespace DalvoDex.overlay.data
{
	// ライブコメント単体を表すためのデータクラス

	public class RealiveCommentBase : RealiveComment
	{
		/// <summary>
		/// Kept so that commandAnalyze can read the font names and sizes each time it runs.
		/// </summary>
		internal OptionInfo optionInfo;

		// クローンするときを考え、コンストラクタにオプションを追加
		public RealiveCommentBase(OptionInfo optionInfo, Control parent)
		{
			// A new comment starts visible, not NG and not yet measured, with isDefaultColor false
			// until commandAnalyze sets it; createDate records the construction time.
			this.optionInfo = optionInfo;

			this.parentControl = parent;
			this.viewFlag = true;
			this.NGFlag = false;
			this.createDate = DateTime.Now;
			this.isInit = false;
			this.isDefaultColor = false;
		}

		public virtual string comment { get ; internal set; }
		/// <summary>
		/// Always empty in this base.
		/// </summary>
		public virtual string content { get { return ""; } }
		public virtual DateTime commentDate { get ; internal set; }
		public virtual string commentDateStr { get; internal set; }
		public virtual string mail { get ; internal set;}
		public virtual int commentNo { get ; internal set; }
		public virtual string userId { get ; internal set; }
		public virtual string Text {get; internal set;}
		public virtual string viewPosText {get; internal set;}
		public Control parentControl { get; private set; }	// コメント描画領域のハンドル取得に使用
		/// <summary>
		/// Static, so one Graphics created from the first comment's parent handle is shared by
		/// every comment for measuring.
		/// </summary>
		public static Graphics graphicsObj = null;	// コメント描画領域を決定するために使用するグラフィック情報

		public CommentViewMode viewMode { get; set; }
		public CommentSizeMode commentSizeMode { get; set; }

		/// <summary>
		/// コメントの表示位置：上から
		/// </summary>
		public int vPos { get; set; }
		/// <summary>
		/// コメントの表示開始位置
		/// </summary>
		public DateTime viewStartTime { get; set; }

		/// <summary>
		/// コメントの左の位置
		/// </summary>
		public int Left{get; set;}
		/// <summary>
		/// コメントの上の位置
		/// </summary>
		public int Top{get; set;}
		/// <summary>
		/// コメントの幅
		/// </summary>
		public int Width { get; set; }
		/// <summary>
		/// コメントの高さ
		/// </summary>
		public int Height { get; set; }

		/// <summary>
		/// コメントのフォント
		/// </summary>
		public Font Font { get; set; }

		/// <summary>
		/// コメントのフォントカラー
		/// </summary>
		public Color ForeColor { get; set; }

		/// <summary>
		/// コメントの色はデフォルト値を示しているか
		/// </summary>
		public bool isDefaultColor { get; internal set;}

		/// <summary>
		/// NGコメント判定かどうか
		/// </summary>
		public bool NGFlag { get; set; }
		/// <summary>
		/// コメンントの表示ON/OFFフラグ
		/// </summary>
		public bool viewFlag { get; set; }

		/// <summary>
		/// コメント上シフトフラグ
		/// </summary>
		public bool viewTopShift { get; set; }

		/// <summary>
		/// コメント作成時間
		/// </summary>
		public DateTime createDate { get; private set;}

		/// <summary>
		/// コメントの初期設定がされているかどうか
		/// 画面描画するのはコメントの情報を更新するだけで行うがこの初期化はオリジナルオーナードローだから必要
		/// </summary>
		public bool isInit { get; set; }

		/// <summary>
		/// コメント文のコマンド解析処理
		/// </summary>
		/// <param name="stCommand"></param>
		internal void commandAnalyze(string stCommand)
		{
			// コマンドを読み込んでコメントの表示位置や色、フォントサイズをここで設定する
			RealiveCommandInfo defaultCommandInfo = RealiveUtils.commandAnalyze(stCommand, optionInfo);

			this.ForeColor = defaultCommandInfo.commentColor;
			this.viewMode = defaultCommandInfo.viewPos;
			this.isDefaultColor = defaultCommandInfo.isDefaultColor;
			
			this.commentSizeMode = defaultCommandInfo.fontSize;
			
			// Each size mode takes its own font name and point size from the options, always bold;
			// the Font is replaced on every call.
			switch (defaultCommandInfo.fontSize)
			{
				case CommentSizeMode.normal:
					this.Font = new Font(this.optionInfo.normalFont, (float)this.optionInfo.normalSize, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
					break;
				case CommentSizeMode.big:
					this.Font = new Font(this.optionInfo.largeFont, (float)this.optionInfo.largeSize, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
					break;
				case CommentSizeMode.small:
					this.Font = new Font(this.optionInfo.smallFont, (float)this.optionInfo.smallSize, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
					break;
			}
		}

		/// <summary>
		/// ラベルの縦、横サイズの設定
		/// </summary>
		internal void setLabelSize()
		{
			try
			{
				// コメント描画領域を取得
				// \nで縦につなげていくのを辞めたので、\nの場合のコメント処理は不要となった
				// GraphicsクラスでのHandleを一個に絞ることで、フォームが落ちることがなくなった。
				if (graphicsObj == null)
				{
					// Created on the first measurement only; later comments reuse it even when
					// their parentControl differs.
					graphicsObj = Graphics.FromHwnd(parentControl.Handle);
				}

				// Position is reset to Left 9999 and Top 0 on every measurement, so any earlier
				// placement is lost.
				Left = 9999;
				Top = 0;

				SizeF commentMeasure = new SizeF(0,0);
				// Emptiness is judged on Text, but the string measured is comment; null or
				// whitespace-only Text measures an empty string instead.
				if(this.Text != null && this.Text.Trim().Length > 0)
				{
					commentMeasure = graphicsObj.MeasureString(comment, this.Font);
				}
				else
				{
					commentMeasure = graphicsObj.MeasureString("", this.Font);
				}
				// Sizes are truncated, not rounded: a measured width of 123.8 becomes 123.
				Width = (int)commentMeasure.Width;
				Height = (int)commentMeasure.Height;

			}
			finally
			{
			}
		}

		/// <summary>
		/// init=描画していない状態を判定して、コメントの初期化を行う
		/// その他remove系でも対応する
		/// </summary>
		public void init()
		{
			// Guarded by isInit so the measurement happens only once; Font must already be set by
			// commandAnalyze before this runs.
			if (isInit == false)
			{
				setLabelSize();
				isInit = true;
			}
		}

		public void resetInit()
		{
			// Clears the flag, rebuilds the color, position and Font from mail, then measures
			// again, so the current option fonts apply to this comment.
			isInit = false;
			commandAnalyze(this.mail);
			setLabelSize();
			isInit = true;
		}

		/// <summary>
		/// Htmlに描画するためのJS文を作成する。
		/// 継承クラスで個別対応すること
		/// </summary>
		/// <param name="doc"></param>
		public virtual void addCommentHtml(HtmlDocument doc)
		{
		}
	}
}
