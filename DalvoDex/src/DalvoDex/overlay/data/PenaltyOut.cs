/*
 * Describes one penalty rule: its type, how many hits within how many seconds trigger it, and the
 * command pattern it applies to.
 */
using System;

namespace DalvoDex.overlay.data
{
	/// <summary>
	/// ペナルティアウト情報
	/// </summary>
	[Serializable]
	public class PenaltyOut
	{
		/// <summary>
		/// パフォーマンスを高めるためコマンド情報を保存
		/// </summary>
		[NonSerialized]
		public RealiveCommandInfo commandInfo;

		public PenaltyOutType type { get; set; }

		public int limitCount { get; set; }

		public int limitInterval { get; set; }

		public string command { get; set; }

		/// <summary>
		/// commandInfo is not copied, so the clone parses its command again the first time the
		/// command filter uses it.
		/// </summary>
		public PenaltyOut clone()
		{
			PenaltyOut penaltyOut = new PenaltyOut();
			penaltyOut.command = this.command;
			penaltyOut.limitCount = this.limitCount;
			penaltyOut.limitInterval = this.limitInterval;
			penaltyOut.type = this.type;

			return penaltyOut;
		}
	}
}
