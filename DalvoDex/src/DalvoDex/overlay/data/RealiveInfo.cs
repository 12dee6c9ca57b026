/*
 * Models one node of the live-session tree, which is either a category holding child nodes or a
 * realive entry holding application, schedule and media settings. dataType decides which set of
 * fields is in use. The recursive helpers walk childs depth-first, either to unlink entries, find
 * an entry by link ID or by Id, or detect a 2ch net board. clone copies a node and, for
 * categories, its whole subtree. realiveHistory and nextRealiveDate are runtime-only and are
 * skipped by binary serialization.
 */
using Quarivex.lib.lib2ch;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DalvoDex.overlay.lib.data;
using DalvoDex.overlay.NicoLiveAPI;
using DalvoDex.overlay.utils;

namespace DalvoDex.overlay.data
{
    /// <summary>
    /// 実況情報
    /// </summary>
    [Serializable]
    public class RealiveInfo
    {
        /// <summary>
        /// This is the label that getCategoryTreeName puts in front of every path, standing for the
        /// top of the tree.
        /// </summary>
        private const String ROOT_CATEGORY = "ルートカテゴリ";

        /// <summary>
        /// 実況履歴
        /// </summary>
        [NonSerialized]
        public RealiveHistory realiveHistory;

        /// <summary>
        /// 次回の実況予定日時オブジェクト
        /// </summary>
        [NonSerialized]
        public NextRealiveDateInfo nextRealiveDate;

        /// <summary>
        /// 実況IDを返却する。
        /// </summary>
        public String Id { get; internal set;  }

        /// <summary>
        /// 実況に紐づけされたものがあれば、そのIDを取得
        /// </summary>
        public String melneLinId { get; set; }

        /// <summary>
        /// 実況名を返却する。
        /// </summary>
        public String RealiveName { get; set; }

        /// <summary>
        /// アプリケーション情報
        /// </summary>
        public ApplicationInfo appInfo { get; set; }

        /// <summary>
        /// 実況スケジュール情報
        /// </summary>
        public RealiveScheduleInfo scheduleInfo { get; set; }

        /// <summary>
        /// 実況媒体情報
        /// </summary>
        public LiveMediaInfo liveMedia { get; set; }

        /// <summary>
        /// 実況種別
        /// </summary>
        public RealiveType realiveType { get; set; }

        /// <summary>
        /// データ種別
        /// </summary>
        public RealiveDataType dataType { get; set; }

        /// <summary>
        /// 実況の起動モード
        /// </summary>
        public RealiveRunMode realiveRunMode { get; set; }

        /// <summary>
        /// 子情報
        /// </summary>
        public List<RealiveInfo> childs { get; private set; }

        /// <summary>
        /// カテゴリー名
        /// </summary>
        public String categoryName { get; set; }

        /// <summary>
        /// 所属カテゴリ
        /// </summary>
        public RealiveInfo category { get; set;  }

        /// <summary>
        /// 編集フラグ　TCNote新規登録直後のみ
        /// </summary>
        public bool isEdited { get; set;  }

        /// <summary>
        /// 繰返し実況履歴
        /// </summary>
        public List<RecordHistory> recordHistoryList { get; set; }

        /// <summary>
        /// 新規作成情報を生成する。　デフォルトだと実況を作る。カテゴリを作りたかったら、追加で引数を追加してくだされ
        /// </summary>
        public RealiveInfo()
        {
            // This builds a realive entry. childs is left null, so the helpers that loop over
            // childs (clearMelneLinMode, getMelneLinLinkRealiveInfo and is2chNetExist) must be
            // called on category nodes.
            appInfo = new ApplicationInfo();
            scheduleInfo = new RealiveScheduleInfo();
            liveMedia = new LiveMediaInfo();
            dataType = RealiveDataType.realive;
            category = null;
            categoryName = null;
            realiveType = RealiveType.normal;
            melneLinId = null;
            isEdited = false;
            realiveRunMode = RealiveRunMode.normal;
            recordHistoryList = null;
            nextRealiveDate = null;
        }

        /// <summary>
        /// 指定したカテゴリ名称の実況情報を生成する。
        /// </summary>
        /// <param name="categoryName">カテゴリ名称</param>
        public RealiveInfo(String categoryName)
        {
            // A category gets an empty child list, but appInfo, scheduleInfo and liveMedia stay
            // null. Code that reads them has to check dataType first, as is2chNetExist does by
            // switching on it.
            dataType = RealiveDataType.category;
            childs = new List<RealiveInfo>();
            category = null;
            this.categoryName = categoryName;
        }

        /// <summary>
        /// 実況情報をクローンを生成する。
        /// </summary>
        /// <returns></returns>
        public RealiveInfo clone()
        {
            // The copy starts from the parameterless constructor, so a cloned category still
            // carries default appInfo, scheduleInfo and liveMedia objects.
            RealiveInfo copy = new RealiveInfo();
            copy.dataType = this.dataType;
            // category and realiveHistory are shared references, not copies. Each child copy
            // likewise keeps the category reference it had in the source.
            copy.category = this.category;
            copy.realiveHistory = this.realiveHistory;

            switch (dataType)
            {
                case RealiveDataType.category:
                    copy.categoryName = this.categoryName;
                    // Children are cloned recursively, so the copy's subtree can be edited without
                    // touching the source's.
                    copy.childs = new List<RealiveInfo>();
                    foreach (RealiveInfo ri in this.childs)
                    {
                        RealiveInfo childCopy = ri.clone();
                        copy.childs.Add(childCopy);
                    }
                    break;
                case RealiveDataType.realive:
                    // Each component is copied through its own clone method. nextRealiveDate is
                    // cloned only when present and otherwise stays null.
                    copy.appInfo = this.appInfo.basicClone();
                    copy.scheduleInfo = this.scheduleInfo.clone();
                    copy.RealiveName = this.RealiveName;
                    copy.liveMedia = this.liveMedia.clone();
                    copy.realiveType = this.realiveType;
                    copy.melneLinId = this.melneLinId;
                    copy.realiveRunMode = this.realiveRunMode;
                    if (this.nextRealiveDate != null)
                    {
                        copy.nextRealiveDate = this.nextRealiveDate.clone();
                    }
                    break;
            }
            return copy;
        }

        /// <summary>
        /// TCNote紐づけ解除
        /// </summary>
        /// <returns></returns>
        public bool clearMelneLinMode()
        {
            bool updated = false;
            // Recurses into subcategories. It returns true if any realive entry below was
            // unlinked, but melneLinId is kept.
            foreach (RealiveInfo ri in this.childs)
            {
                switch (ri.dataType)
                {
                    case RealiveDataType.category:
                        if (ri.clearMelneLinMode())
                        {
                            updated = true;
                        }
                        break;
                    case RealiveDataType.realive:
                        // Only realive entries of type melnelin are changed. Entries that are
                        // already normal do not set updated, so a false result means nothing was
                        // changed.
                        if (ri.realiveType == RealiveType.melnelin)
                        {
                            ri.realiveType = RealiveType.normal;
                            updated = true;
                        }
                        break;
                }
            }
            return updated;
        }

        /// <summary>
        /// TCNote紐づけ実況情報を取得する
        /// </summary>
        /// <param name="melneLinId"></param>
        /// <returns></returns>
        public RealiveInfo getMelneLinLinkRealiveInfo(string melneLinId)
        {
            // The search is depth-first in child order and returns the first realive entry whose
            // link ID matches. It returns the node itself, or null when nothing matches.
            RealiveInfo ri = null;
            foreach (RealiveInfo tri in childs)
            {
                switch (tri.dataType)
                {
                    case RealiveDataType.category:
                        // ri takes the result of the recursive search, which is null when the
                        // subtree has no match, so the loop moves on to the next child.
                        ri = tri.getMelneLinLinkRealiveInfo(melneLinId);
                        break;
                    case RealiveDataType.realive:
                        if (tri.realiveType == RealiveType.melnelin)
                        {
                            // Assumes every melnelin entry has a non-null melneLinId.
                            if (tri.melneLinId.Equals(melneLinId))
                            {
                                ri = tri;
                            }
                        }
                        break;
                }
                if(ri != null)
                {
                    break;
                }
            }
            return ri;
        }

        /// <summary>
        /// カテゴリのツリー名称を取得する
        /// </summary>
        /// <returns></returns>
        public string getCategoryTreeName()
        {
            // The path is built from the top down through the category links. For example,
            // category B inside top-level category A yields ROOT_CATEGORY, then A, then B, joined
            // by "->".
            StringBuilder sb = new StringBuilder();
            if (this.category != null)
            {
                sb.Append(this.category.getCategoryTreeName()).Append("->");
            }
            else
            {
                sb.Append(ROOT_CATEGORY).Append("->");
            }
            sb.Append(this.categoryName);
            return sb.ToString();
        }

        /// <summary>
        /// この実況情報から、2ちゃんねるのnet版の実況があるかを判定する
        /// </summary>
        /// <returns></returns>
        public bool is2chNetExist()
        {
            // The result is true as soon as any realive entry in the subtree uses live2ch with a
            // net board, and the loop stops there. A false result from a subcategory just lets the
            // loop continue.
            bool existFlag = false;
            foreach (RealiveInfo ri in this.childs)
            {
                switch (ri.dataType)
                {
                    case RealiveDataType.category:
                        existFlag = ri.is2chNetExist();
                        break;
                    case RealiveDataType.realive:
                        if (ri.liveMedia.media == LiveMediaEnum.live2ch && 
                            ri.liveMedia.boardType == Board2chType.net)
                        {
                            existFlag = true;
                        }
                        break;
                }
                if (existFlag)
                {
                    break;
                }
            }
            return existFlag;
        }

        /// <summary>
        /// 引数の実況情報から、実況開始日を引数とした繰り返し実況履歴を返却する
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public RecordHistory getRecordHistory(System.DateTime dt)
        {
            // Only the calendar date is compared, and the time is ignored. For example, dt at
            // 20:00 matches a record whose startDate is 09:00 on the same day. The first match in
            // list order wins, and null is returned for a null or empty list or when no date
            // matches.
            RecordHistory history = null;
            if (this.recordHistoryList == null || recordHistoryList.Count == 0)
            {
                return null;
            }

            foreach (RecordHistory rh in this.recordHistoryList)
            {
                if (rh.startDate.Date == dt.Date)
                {
                    history = rh;
                    break;
                }
            }

            return history;
        }

        /// <summary>
        /// 実況IDから、該当する実況情報を取得する
        /// </summary>
        /// <param name="realiveId"></param>
        /// <returns></returns>
        public RealiveInfo findRealiveInfo(string realiveId)
        {
            // A realive node matches by Id, and a category searches its children depth-first and
            // stops at the first hit. The node itself is returned, not a copy, and null is
            // returned when no node matches.
            RealiveInfo realiveInfo = null;
            switch (dataType)
            {
                case RealiveDataType.category:
                    foreach (RealiveInfo ri in childs)
                    {
                        realiveInfo = ri.findRealiveInfo(realiveId);
                        if (realiveInfo != null)
                        {
                            break;
                        }
                    }
                    break;
                case RealiveDataType.realive:
                    if (this.Id.Equals(realiveId))
                    {
                        realiveInfo = this;
                    }
                    break;
            }
            return realiveInfo;
        }
    }
}
