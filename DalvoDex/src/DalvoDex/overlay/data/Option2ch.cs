/*
 * Holds the settings for the 2ch source: list position, timeline polling values, board selection,
 * the two automatic thread selection modes and the board type. Clone makes an independent copy.
 * isModified reports whether a subset of these values differs from another instance.
 */
using System;
using System.Collections.Generic;

namespace DalvoDex.overlay.data
{
	[Serializable]
	public class Option2ch
	{
		public int nextListViewPos { get; set; }
		public int TimeLineInterval { get; set; }
		public int TimeLineRange { get; set; }
		public bool viewSelectBoard { get; set; }
		public List<Quarivex.lib.lib2ch.Board2chInfo> selectList { get; set; }
		public AutoThreadSelectMode autoThreadSelectMode { get; set; }
		public AutoThreadSelectMode silentSelectMode { get; set; }
		public Quarivex.lib.lib2ch.Board2chType boardType { get; set; }

		public Option2ch()
		{
			// Defaults are list position 900, timeline interval 5000, range 0, an empty board
			// list, no automatic selection, the newest thread in silent mode and the .net board
			// type.
			nextListViewPos = 900;
			TimeLineInterval = 5000;
			TimeLineRange = 0;
			viewSelectBoard = false;
			selectList = new List<Quarivex.lib.lib2ch.Board2chInfo>();
			autoThreadSelectMode = AutoThreadSelectMode.none;
			silentSelectMode = AutoThreadSelectMode.newest;
			boardType = Quarivex.lib.lib2ch.Board2chType.net;
		}

		public Option2ch Clone()
		{
			Option2ch new2chInfo = new Option2ch();
			new2chInfo.nextListViewPos = this.nextListViewPos;
			new2chInfo.TimeLineInterval = this.TimeLineInterval;
			new2chInfo.TimeLineRange = this.TimeLineRange;
			new2chInfo.viewSelectBoard = this.viewSelectBoard;
			// Boards are copied one by one through their own clone only when viewSelectBoard is
			// true; otherwise the copy keeps the empty list made by the constructor.
			if (this.viewSelectBoard == true){
				foreach (Quarivex.lib.lib2ch.Board2chInfo item in this.selectList) {
					Quarivex.lib.lib2ch.Board2chInfo newItem = item.clone();
					new2chInfo.selectList.Add(newItem);
				}
			}
			new2chInfo.autoThreadSelectMode = this.autoThreadSelectMode;
			new2chInfo.silentSelectMode = this.silentSelectMode;
            new2chInfo.boardType = this.boardType;

			return new2chInfo;
		}
		/// <summary>
		/// A null argument counts as modified. Only the two select modes, the list position, the
		/// timeline interval and the range are compared, so a change to the board list, the
		/// selection flag or the board type alone returns false.
		/// </summary>
		public bool isModified(Option2ch option2ch) {
			// 2chオプションが修正されたかどうか
			if (null == option2ch) {
				return true;
			} else if (option2ch.autoThreadSelectMode != autoThreadSelectMode) {
				return true;
			} else if (option2ch.silentSelectMode != silentSelectMode) {
				return true;
			} else if (option2ch.nextListViewPos != nextListViewPos) {
				return true;
			} else if (option2ch.TimeLineInterval != TimeLineInterval) {
				return true;
			} else if (option2ch.TimeLineRange != TimeLineRange) {
				return true;
			} else {
				return false;
			}
		}
	}
}
