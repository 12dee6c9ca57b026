/*
 * Per-user tally for the comment-count penalty, keyed by user id alone. commentList holds the
 * counted comments until they expire or the limit is reached.
 */
using System.Collections.Generic;

namespace DalvoDex.overlay.data
{
	/// <summary>
	/// ペナルティアウトの個数指定
	/// </summary>
	public class PenaltyCountInfo
	{
		public string id { get; set; }
		public List<RealiveComment> commentList { get; set; }
		public PenaltyOut penaltyOut { get; set; }

		public PenaltyCountInfo()
		{
			commentList = new List<RealiveComment>();
		}
	}
}
