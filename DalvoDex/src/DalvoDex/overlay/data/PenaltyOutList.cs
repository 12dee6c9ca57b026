/*
 * Tracks, per user, how often comments trip each of three penalty rules, and turns the user into
 * an NG id once a rule's hit count is reached. checkCommentNGCheck is called with each incoming
 * comment. It runs the count rule, then the identical-comment rule, then the command-pattern rule,
 * adding or extending records in the three lists. When a limit is crossed, it appends an id entry
 * to the shared realiveHistory.ngList. limitReset expires hits older than each rule's interval and
 * drops empty records, so the counts only cover a sliding time window.
 */
using System;
using System.Collections.Generic;
using DalvoDex.overlay.utils;

namespace DalvoDex.overlay.data
{
	/// <summary>
	/// ペナルティアウトフィルタ
	/// </summary>
	public class PenaltyOutList
	{
		public OptionInfo optionInfo { get; set; }
		public RealiveHistory realiveHistory { get; set; }

		/// <summary>
		/// 主催者コメントフィルタ
		/// </summary>
		public List<PenaltyCountInfo> countFilterList { get; set; }

		/// <summary>
		/// 主催者コマンドフィルタ
		/// </summary>
		public List<PenaltyCommandInfo> commandFilterList { get; set; }

		/// <summary>
		/// 主催者コメントコメントフィルタ
		/// </summary>
		public List<PenaltyCommentInfo> commentFilterList { get; set; }

		/// <summary>
		/// Options are read from the history object, so realiveHistory must already carry its
		/// optionInfo; all three tracking lists start empty.
		/// </summary>
		public PenaltyOutList(RealiveHistory realiveHistory)
		{
			this.realiveHistory = realiveHistory;
			this.optionInfo = realiveHistory.optionInfo;
			this.countFilterList = new List<PenaltyCountInfo>();
			this.commandFilterList = new List<PenaltyCommandInfo>();
			this.commentFilterList = new List<PenaltyCommentInfo>();
		}

		/// <summary>
		/// コメントフィルタチェック
		/// </summary>
		/// <param name="commentInfo"></param>
		/// <returns>CommentFillter OutFlag</returns>
		public bool checkCommentNGCheck(RealiveComment commentInfo)
		{
			PenaltyOut hitCommandOut = null;		// ヒットしたペナルティアウト情報
			// Becomes true once a rule crosses its limit during this call; later rules then only
			// discard their records for this user instead of counting again.
			bool pAction = false;// ペナルティ対象として登録したかどうか
			
			// コメントのユーザーIDが不明だったら
			if (commentInfo.userId==null) 
			{
				// A comment without a user id cannot be attributed, so none of the rules track it.
				return false;
			}

			// ＮＧユーザーだったら
			if (NGUtils.isNGId(commentInfo.userId, this.realiveHistory))
			{
				// An id already on the NG list skips every rule and reports the comment as
				// penalized.
				return true;
			}

			// コメントフィルタを表示するかどうか
			if (optionInfo.isCountFilter	// コメントフィルタが設定されているかどうか
				&& commentInfo.NGFlag)		// NGフラグが立っているかどうか
			{
				// The count rule only counts comments already flagged NG. With limitCount 3, the
				// user's third flagged comment brings the list size to 3 and triggers the penalty.
				PenaltyCountInfo hitPenaltyCount = null;
				// 主催者フィルタの中から該当する人を探す
				foreach (PenaltyCountInfo p in countFilterList)
				{
					if (p.id.Equals(commentInfo.userId))
					{
						hitPenaltyCount = p;
						break;
					}
				}
				if (null == hitPenaltyCount)
				{
					// 発言者リストに見つからなかった場合
					hitPenaltyCount = new PenaltyCountInfo();	// 新規作成
					hitPenaltyCount.id = commentInfo.userId;	// IDをセット
					// The record keeps a reference to the shared countFilter rule, and limitReset
					// later reads its limitInterval.
					hitPenaltyCount.penaltyOut = optionInfo.countFilter;

					countFilterList.Add(hitPenaltyCount);		// コメント数リストに登録
				}
				// コメント数リストにコメントを登録
				hitPenaltyCount.commentList.Add(commentInfo);

				// コメント数のリミット
				if (hitPenaltyCount.commentList.Count >= optionInfo.countFilter.limitCount)
				{
					// NGリストにユーザーIDを登録
					// NGに登録しているコメントについては、主催者フィルタに登録しないようにする。
					if (false == NGUtils.isNGId(commentInfo.userId, this.realiveHistory))
					{
						NGInfo ngInfo = new NGInfo();
						ngInfo.isPenultyOut = true;
						ngInfo.ngType = NGInfoType.id;
						ngInfo.text = hitPenaltyCount.id;
						this.realiveHistory.ngList.Add(ngInfo);
					}

					// もう主催者リストには必要ないので、削除
					countFilterList.Remove(hitPenaltyCount);
					// The count rule does not set NGFlag, because it only counts comments whose
					// flag is already set.
					pAction = true;
				}
			}

			// ペナルティアウトフィルタ（コメント数＋コメントで縛り）
			if (optionInfo.isCommentFilter)
			{
				PenaltyCommentInfo hitPenaltyComment = null;
				// 主催者コメントフィルタの中から該当する人を探す
				foreach (PenaltyCommentInfo p in this.commentFilterList)
				{
					// Records match on id and exact comment text, so a user who posts two
					// different texts gets two separate records.
					if (p.id.Equals(commentInfo.userId) && p.comment.Equals(commentInfo.comment))
					{
						hitPenaltyComment = p;
						break;
					}
				}
				// When the count rule has already fired in this call, a matching record is dropped
				// without counting this comment.
				if (true == pAction)
				{
					if (null != hitPenaltyComment)
					{
						commentFilterList.Remove(hitPenaltyComment);
					}
				}
				else
				{
					if (null == hitPenaltyComment)
					{
						// 発言者リストに見つからなかった場合
						hitPenaltyComment = new PenaltyCommentInfo();	// 新規作成
						hitPenaltyComment.id = commentInfo.userId;	// IDをセット
						hitPenaltyComment.comment = commentInfo.comment;	// IDをセット
						hitPenaltyComment.penaltyOut = optionInfo.commentFilter;

						commentFilterList.Add(hitPenaltyComment);		// コメント数リストに登録
					}
					// コメント数リストにコメントを登録
					hitPenaltyComment.commentList.Add(commentInfo);

					// コメント数のリミット
					if (hitPenaltyComment.commentList.Count >= optionInfo.commentFilter.limitCount)
					{
						// NGリストにユーザーIDを登録
						// NGに登録しているコメントについては、主催者フィルタに登録しないようにする。
						if (false == NGUtils.isNGId(commentInfo.userId, this.realiveHistory))
						{
							NGInfo ngInfo = new NGInfo();
							ngInfo.isPenultyOut = true;
							ngInfo.ngType = NGInfoType.id;
							ngInfo.text = hitPenaltyComment.id;
							this.realiveHistory.ngList.Add(ngInfo);
						}

						// もう主催者リストには必要ないので、削除
						commentFilterList.Remove(hitPenaltyComment);

						// The comment itself is flagged, in addition to its id being added to the
						// NG list.
						commentInfo.NGFlag = true;
						pAction = true;
					}
				}
			}

			// ペナルティアウトフィルタ（コマンドの指定）
			if (optionInfo.isCommandFilter && null != commentInfo.mail)	// コメントコマンド情報がヌルでない場合
			{
				// Only rules of type commandfilter are considered; if several match, hitCommandOut
				// ends up as the last matching one in list order.
				foreach (var penaltyOut in optionInfo.commandFilterList)
				{
					PenaltyOutType pType = penaltyOut.type; ;
					if (pType != PenaltyOutType.commandfilter)
					{
						continue;
					}
					
					// ペナルティアウトフィルタ情報のコマンド情報
					if (null == penaltyOut.commandInfo)
					{
						// The parsed pattern is cached on the rule, and because the field is
						// NonSerialized it is rebuilt after deserialization or cloning.
						penaltyOut.commandInfo = RealiveUtils.commandAnalyze(penaltyOut.command, optionInfo);
					}
					
					if (null != commentInfo.mail &&
					    isCommandFilterCheck(commentInfo, penaltyOut.commandInfo))
					{	
							hitCommandOut = penaltyOut;
					}
				}

				// 以下ペナルティアウトと同じ処理である。
				if (null != hitCommandOut)
				{
					PenaltyCommandInfo hitCommandInfo = null;					// 該当するがペナルティ対象検索
					// ペナルティアウトリストの作成
					foreach (PenaltyCommandInfo p in this.commandFilterList)
					{
						// Records match by id and by the same rule object, compared by reference,
						// so one user can have a separate record for each command rule.
						if (p.id.Equals(commentInfo.userId) && p.penaltyOut == hitCommandOut)
						{// IDあったらペナルティリスト中で一致
							hitCommandInfo = p;
							break;
						}
					}
					if(true == pAction)
					{// ほかのペナルティを科せられていたら
						if(null != hitCommandInfo)
						{
							commandFilterList.Remove(hitCommandInfo);
						}
					}
					else
					{
					
						if (null == hitCommandInfo)
						{
							// 発言者リストに見つからなかった場合
							hitCommandInfo = new PenaltyCommandInfo();	// 新規作成
							hitCommandInfo.id = commentInfo.userId;	// IDをセット
							hitCommandInfo.command = hitCommandOut.command;	// IDをセット
							hitCommandInfo.penaltyOut = hitCommandOut;
							
							commandFilterList.Add(hitCommandInfo);		// コメント数リストに登録
						}
						// コメント数リストにコメントを登録
						hitCommandInfo.commentList.Add(commentInfo);
						
						// コメント数のリミット
						if (hitCommandInfo.commentList.Count >= hitCommandOut.limitCount)
						{
							// NGリストにユーザーIDを登録
							// NGに登録しているコメントについては、主催者フィルタに登録しないようにする。
							if (false == NGUtils.isNGId(commentInfo.userId, this.realiveHistory))
							{
								NGInfo ngInfo = new NGInfo();
								ngInfo.isPenultyOut = true;
								ngInfo.ngType = NGInfoType.id;
								ngInfo.text = hitCommandInfo.id;
								this.realiveHistory.ngList.Add(ngInfo);
							}

							// もう主催者リストには必要ないので、削除
							commandFilterList.Remove(hitCommandInfo);
							
							commentInfo.NGFlag = true;
							pAction = true;
						}
					}
				}
			}

			// True when a rule crossed its limit in this call; false for a comment that was only
			// counted or matched no rule.
			return pAction;
		}

		/// <summary>
		/// オプションのサイズで以上の発言はしないとかで指定できる時間経過で、ＮＧ設定にする設定をリセットする
		/// </summary>
		public void limitReset()
		{
			// カウントフィルタ
			for (int i = 0; i < countFilterList.Count; ++i)
			{
				// Each record uses its own rule's limitInterval, read as seconds. With a value of
				// 60, any hit stamped more than a minute before now is discarded.
				PenaltyCountInfo countInfo = countFilterList[i];

				// オプションよりに最大発言数までして良い時間差
				TimeSpan timeSpan = new TimeSpan(0, 0, countInfo.penaltyOut.limitInterval);

				// 現在日付よりオプションより前の日付をの取得
				DateTime checkDateTime = DateTime.Now - timeSpan;

				for (int j = 0; j < countInfo.commentList.Count; ++j)
				{// コメント単位
					RealiveComment comment = countInfo.commentList[j];

					if (comment.commentDate < checkDateTime)
					{// 発言時間が時間差よりも以前なら
						// Removal shifts the later items down, so j steps back to examine the
						// element that moved into this slot.
						countInfo.commentList.Remove(comment);
						j--;
					}
				}

				if (countInfo.commentList.Count == 0)
				{// ペナルティ対象者が
					// A record with no remaining hits is removed, and i steps back the same way;
					// the user's next hit starts a fresh count.
					countFilterList.Remove(countInfo);
					i--;
				}
			}

			// 検閲
			// ほぼ同じ
			for (int i = 0; i < commentFilterList.Count; ++i)
			{
				PenaltyCommentInfo pCommentList = commentFilterList[i];
				TimeSpan timeSpan = new TimeSpan(0, 0, pCommentList.penaltyOut.limitInterval);

				DateTime checkDateTime = DateTime.Now - timeSpan;

				for (int j = 0; j < pCommentList.commentList.Count; ++j)
				{
					RealiveComment commentInfo = pCommentList.commentList[j];

					if (commentInfo.commentDate < checkDateTime)
					{
						pCommentList.commentList.Remove(commentInfo);
						j--;
					}
				}

				if (pCommentList.commentList.Count == 0)
				{
					commentFilterList.Remove(pCommentList);
					i--;
				}
			}

			// 登録コマンドフィルタ
			// ほぼ同じ
			for (int i = 0; i < commandFilterList.Count; ++i)
			{
				// The same expiry pass for command-pattern records, each timed by the rule it was
				// matched against.
				PenaltyCommandInfo commandInfo = commandFilterList[i];
				TimeSpan timeSpan = new TimeSpan(0, 0, commandInfo.penaltyOut.limitInterval);

				DateTime checkDateTime = DateTime.Now - timeSpan;

				for (int j = 0; j < commandInfo.commentList.Count; ++j)
				{
					RealiveComment commentInfo = commandInfo.commentList[j];

					if (commentInfo.commentDate < checkDateTime)
					{
						commandInfo.commentList.Remove(commentInfo);
						j--;
					}
				}
				if (commandInfo.commentList.Count == 0)
				{// もう追加する必要ないときは
					commandFilterList.Remove(commandInfo);
					i--;
				}
			}
		}

		/// <summary>
		/// コメント情報と定型文から、対象がペナルティでないかをチェックする
		/// </summary>
		/// <param name="comment"></param>
		/// <param name="commandFilterInfo"></param>
		/// <returns></returns>
		public bool isCommandFilterCheck(RealiveComment comment, RealiveCommandInfo commandFilterInfo)
		{

			// 描画位置
			if (!commandFilterInfo.isDefaultViewPos)
			{
				// A filter attribute left at its default acts as a wildcard; a position or font
				// size that the filter specifies must equal the comment's.
				if (comment.viewMode != commandFilterInfo.viewPos)
				{
					return false;
				}
			}

			// フォントサイズ
			if (!commandFilterInfo.isDefaultFontSize)
			{
				if (comment.commentSizeMode != commandFilterInfo.fontSize)
				{
					return false;
				}
			}

			// カラー
			if (!comment.isDefaultColor && !commandFilterInfo.isDefaultColor)
			{
				// Color is compared only when both the rule and the comment carry an explicit
				// color, so a rule with a color still matches a comment that uses the default
				// color.
				if (comment.ForeColor != commandFilterInfo.commentColor)
				{
					return false;
				}
			}
			// Reaching this point means every specified attribute matched, so true marks the
			// comment as fitting the penalty pattern.
			return true;
		}
	}
}
