/*
 * Sorts RealiveComment objects into ascending commentDate order, breaking exact time ties by a
 * per-type number.
 */
using System.Collections.Generic;
using DalvoDex.overlay.data;

namespace DalvoDex.overlay.core
{
    /// <summary>
    /// コメント時間ソータ
    /// </summary>
    public class CommentTimeSorter : IComparer<RealiveComment>
    {
        /// <summary>
        /// 比較
        /// </summary>
        /// <param name="x">コメント1</param>
        /// <param name="y">コメント2</param>
        /// <returns>比較結果</returns>
        public int Compare(RealiveComment x, RealiveComment y)
        {
            // Any exception, such as a failed cast when x and y are different comment types, is
            // swallowed and the pair is treated as equal.
            try
            {
                var d = (x.commentDate - y.commentDate);
                // The cast truncates toward zero, so gaps under one second give 0; for example, a
                // 0.4 s gap yields 0 and falls through to milliseconds.
                int res = (int)d.TotalSeconds;

                if (res == 0)
                {
                    // The same 0.4 s gap gives 400 here, so x sorts after y.
                    res = (int)d.TotalMilliseconds;

                    if (res == 0)
                    {
                        // This is reached only when the times match to the millisecond, and y is
                        // cast to the same type as x.
                        if (x is NichComment)
                        {
                            NichComment lx = (NichComment)x;
                            NichComment ly = (NichComment)y;

                            res = lx.articleInfo.no - ly.articleInfo.no;
                        }
                        else if (x is NicoComment)
                        {
                            NicoComment lx = (NicoComment)x;
                            NicoComment ly = (NicoComment)y;

                            res = lx.liveComment.no - ly.liveComment.no;
                        }
                    }
                }

                // Comments of any other type with equal times stay at 0.
                return res;
            }
            catch
            {
                // 本来は、ここに来る事はないです・・・・。

                return 0;
            }
        }
    }
}
