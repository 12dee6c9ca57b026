/*
 * Per-user tally for a repeated-comment penalty. PenaltyOutList matches a record by user id plus
 * identical comment text, and counts the hits in commentList.
 */
using System.Collections.Generic;

namespace DalvoDex.overlay.data
{
	/// <summary>
	/// ペナルティアウトの、１個発言指定
	/// </summary>
	public class PenaltyCommentInfo
	{
		public string id { get; set; }
		public string comment { get; set; }
		public PenaltyOut penaltyOut { get; set; }
		public List<RealiveComment> commentList { get; set; }

		public PenaltyCommentInfo()
		{
			commentList = new List<RealiveComment>();
		}
	}
}
