/*
 * Per-user tally for a command-pattern penalty. PenaltyOutList matches a record by user id and by
 * the same PenaltyOut instance, and collects the hits in commentList.
 */
using System.Collections.Generic;

namespace DalvoDex.overlay.data
{
	/// <summary>
	/// ペナルティアウトの定型文指定
	/// </summary>
	public class PenaltyCommandInfo
	{
		public string id { get; set; }
		public string command { get; set; }
		public PenaltyOut penaltyOut { get; set; }
		public List<RealiveComment> commentList { get; set; }

		public PenaltyCommandInfo()
		{
			commentList = new List<RealiveComment>();
		}
	}
}
