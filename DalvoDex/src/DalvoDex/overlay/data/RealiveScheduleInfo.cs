/*
 * Groups a schedule mode with three optional schedule shapes (once, daily and weekly) and a valid
 * flag. Each shape is a plain value holder whose constructor fills fixed defaults and whose clone
 * copies every property into a new object. RealiveScheduleInfo.clone copies the mode and flag and
 * then clones whichever shapes are present, leaving absent ones null, so the copy shares no
 * schedule object with the source.
 */
using System;
using System.Xml.Serialization;


namespace DalvoDex.overlay.data
{
    /// <summary>
    /// 実況スケジュール情報
    /// </summary>
    [Serializable]
    public class RealiveScheduleInfo
    {
        /// <summary>
        /// スケジュールモードを返却する。
        /// </summary>
        public RealiveScheduleMode scheduleMode { get; set; }

        /// <summary>
        /// 一度だけの設定を返却する。
        /// </summary>
        public OnceScheduleInfo once { get; set; }

        /// <summary>
        /// 毎日の設定を返却する。
        /// </summary>
        public DailyScheduleInfo daily { get; set; }

        /// <summary>
        /// 毎週の設定を返却する。
        /// </summary>
        public WeeklyScheduleInfo weekly { get; set; }

        /// <summary>
        /// 色々設定が出来ているか
        /// </summary>
        public bool valid { get; set; }


        /// <summary>
        /// 新規でスケジュール情報を生成する。
        /// </summary>
        public RealiveScheduleInfo()
        {
            // New schedules select once mode, yet all three shapes start null and valid starts
            // true. A reader of the selected shape must handle null until one is assigned.
            scheduleMode = RealiveScheduleMode.once;
            daily = null;
            weekly = null;
            once = null;
            valid = true;
        }

        /// <summary>
        /// このスケジュール情報からクローン情報を作る
        /// </summary>
        /// <returns></returns>
        public RealiveScheduleInfo clone()
        {
            RealiveScheduleInfo copy = new RealiveScheduleInfo();
            // The mode and valid flag are values and are copied directly.
            copy.scheduleMode  = scheduleMode;
            copy.valid         = valid;
            if(once != null)
            {
                // once is cloned, like daily and weekly.
                copy.once = once.clone();
            }
            // An absent daily or weekly shape stays null in the copy instead of being replaced by
            // a default object.
            if(daily != null)
            {
                copy.daily = daily.clone();
            }
            if (weekly != null)
            {
                copy.weekly = weekly.clone();
            }
            return copy;
        }
    }

    /// <summary>
    /// 一度だけのスケジュール情報
    /// </summary>
    [Serializable]
    public class OnceScheduleInfo
    {
        /// <summary>
        /// 実況日　フラグ
        /// </summary>
        public bool liveDateFlag { get; set; }

        /// <summary>
        /// 実況日
        /// </summary>
        public DateTime liveDate { get; set; }

        /// <summary>
        /// 指定時刻になったら、自動で起動する
        /// </summary>
        public bool autoStartMode { get; set; }

        /// <summary>
        /// 指定日付になったら、自動で停止する
        /// </summary>
        public bool isEndDate { get; set; }

        /// <summary>
        /// 停止日
        /// </summary>
        public DateTime endDate { get; set; }

        /// <summary>
        /// 指定時刻になったら、自動で停止する
        /// </summary>
        public bool autoEndMode { get; set; }



        /// <summary>
        /// 新規でスケジュール情報を生成する。
        /// </summary>
        public OnceScheduleInfo()
        {
            liveDateFlag = false;
            // DateTime.Now is read separately for each field when the object is created, so the
            // default dates are the creation time and can differ by a few ticks.
            liveDate = DateTime.Now;
            autoStartMode = false;
            autoEndMode = false;
            endDate = DateTime.Now;
            // Both flags and both auto modes start false, so a new one-time schedule does nothing
            // automatically until they are set.
            isEndDate = false;
        }

        /// <summary>
        /// このスケジュール情報からクローン情報を作る
        /// </summary>
        /// <returns></returns>
        public OnceScheduleInfo clone()
        {
            // Every property is a value type, so the copy is fully independent of the source.
            OnceScheduleInfo once = new OnceScheduleInfo();
            once.liveDateFlag = this.liveDateFlag;
            once.liveDate = this.liveDate;
            once.autoStartMode = this.autoStartMode;
            once.isEndDate = this.isEndDate;
            once.endDate = this.endDate;
            once.autoEndMode = this.autoEndMode;

            once.liveDateFlag = this.liveDateFlag;
            once.liveDate = this.liveDate;
            once.autoStartMode = this.autoStartMode;
            once.isEndDate = this.isEndDate;
            once.endDate = this.endDate;
            once.autoEndMode = this.autoEndMode;
            return once;
        }
    }

    /// <summary>
    /// 毎日のスケジュール情報
    /// </summary>
    [Serializable]
    public class DailyScheduleInfo
    {
        /// <summary>
        /// 開始日付
        /// </summary>
        public DateTime startDate { get; set; }

        /// <summary>
        /// 終了日付
        /// </summary>
        public DateTime endDate { get; set; }

        /// <summary>
        /// 開始時刻
        /// </summary>
        public DateTime startTime { get; set; }
        
        /// <summary>
        /// 終了時刻
        /// </summary>
        public DateTime endTime { get; set; }

        /// <summary>
        /// 実況間隔
        /// </summary>
        public int interval { get; set; }

        /// <summary>
        /// 新規でスケジュール情報を生成する。
        /// </summary>
        public DailyScheduleInfo()
        {
            // Both dates and both times default to the moment of construction.
            startDate = DateTime.Now;
            endDate = DateTime.Now;
            startTime = DateTime.Now;
            endTime = DateTime.Now;
            // The interval starts at 1.
            interval = 1;
        }

        /// <summary>
        /// このスケジュール情報からクローン情報を作る
        /// </summary>
        /// <returns></returns>
        public DailyScheduleInfo clone()
        {
            // Every property is a value, so changing the copy leaves the source unchanged.
            DailyScheduleInfo copy = new DailyScheduleInfo();
            copy.startDate = startDate;
            copy.endDate = endDate;
            copy.startTime = startTime;
            copy.endTime = endTime;
            copy.interval = interval;
            return copy;
        }
    }

    /// <summary>
    /// 毎週のスケジュール情報
    /// </summary>
    [Serializable]
    public class WeeklyScheduleInfo
    {
        /// <summary>
        /// 開始日付
        /// </summary>
        public DateTime startDate { get; set; }

        /// <summary>
        /// 終了日付
        /// </summary>
        public DateTime endDate { get; set; }

        /// <summary>
        /// 開始時刻
        /// </summary>
        public DateTime startTime { get; set; }

        /// <summary>
        /// 終了時刻
        /// </summary>
        public DateTime endTime { get; set; }

        /// <summary>
        /// 実況間隔
        /// </summary>
        public int interval { get; set; }

        /// <summary>
        /// 月曜日
        /// </summary>
        public bool monday { get; set; }

        /// <summary>
        /// 火曜日
        /// </summary>
        public bool tuesday { get; set; }

        /// <summary>
        /// 水曜日
        /// </summary>
        public bool wednesday { get; set; }

        /// <summary>
        /// 木曜日
        /// </summary>
        public bool thursday { get; set; }

        /// <summary>
        /// 金曜日
        /// </summary>
        public bool friday { get; set; }

        /// <summary>
        /// 土曜日
        /// </summary>
        public bool saturday { get; set; }

        /// <summary>
        /// 日曜日
        /// </summary>
        public bool sunday { get; set; }

        /// <summary>
        /// 新規でスケジュール情報を生成する。
        /// </summary>
        public WeeklyScheduleInfo()
        {
            // The dates and times default to the creation moment, and the interval to 1, as in the
            // daily schedule.
            startDate = DateTime.Now;
            endDate = DateTime.Now;
            startTime = DateTime.Now;
            endTime = DateTime.Now;
            interval = 1;

            // No weekday is selected by default.
            monday = false;
            tuesday = false;
            wednesday = false;
            thursday = false;
            friday = false;
            saturday = false;
            sunday = false;
        }

        /// <summary>
        /// このスケジュール情報からクローン情報を作る
        /// </summary>
        /// <returns></returns>
        public WeeklyScheduleInfo clone()
        {
            // The dates, times, interval and all seven day flags are copied, so the copy selects
            // the same weekdays as the source.
            WeeklyScheduleInfo copy = new WeeklyScheduleInfo();
            copy.startDate = startDate;
            copy.startTime = startTime;
            copy.endDate = endDate;
            copy.endTime = endTime;
            copy.interval = interval;

            copy.monday = monday;
            copy.tuesday = tuesday;
            copy.wednesday = wednesday;
            copy.thursday = thursday;
            copy.friday = friday;
            copy.saturday = saturday;
            copy.sunday = sunday;
            return copy;
        }
    }
}
