using System;
using System.Collections.Generic;

using DalvoDex.overlay.data;

namespace DalvoDex.overlay.core
{
    /// <summary>
    /// 流れるコメントの段(レーン)管理。
    /// 同じ段に入れたコメントが前のコメントに追いつかないように縦位置を決める。
    /// </summary>
    public class BackCommentList
    {
        /// <summary>
        /// 登録済みコメントの位置情報
        /// </summary>
        private class BackPosition
        {
            public int top;
            public int height;
            public double left;
            public int width;
            /// <summary>
            /// 1秒あたりの移動量(px)
            /// </summary>
            public double speed;
        }

        private List<BackPosition> posList;

        /// <summary>
        /// 使用できる領域の上端
        /// </summary>
        public int Top { get; private set; }

        /// <summary>
        /// 使用できる領域の下端
        /// </summary>
        public int Bottom { get; private set; }

        /// <summary>
        /// 使用中の一番下の位置(Topからの高さ、空のときは0)
        /// </summary>
        public int MaxCommentBottom { get; set; }

        /// <summary>
        /// 空きの段が無く、重ねて表示した数
        /// </summary>
        public int duplicateCount { get; set; }

        public BackCommentList(int top, int bottom)
        {
            this.Top = top;
            this.Bottom = bottom;
            this.posList = new List<BackPosition>();
            this.MaxCommentBottom = 0;
            this.duplicateCount = 0;
        }

        /// <summary>
        /// 登録済みのコメントを1コマ分進め、画面左端を抜けたものを外す
        /// </summary>
        /// <param name="tickSeconds">1コマの秒数</param>
        public void move(double tickSeconds)
        {
            for (int i = posList.Count - 1; i >= 0; i--)
            {
                BackPosition pos = posList[i];
                pos.left -= pos.speed * tickSeconds;
                if (pos.left + pos.width < 0) posList.RemoveAt(i);
            }
        }

        /// <summary>
        /// 段の中の前のコメントと重ならない縦位置をコメントに設定する
        /// </summary>
        /// <param name="comment">コメント(Left, Width, Heightが設定済み)</param>
        /// <param name="pxPerSecond">1秒あたりの移動量</param>
        public void setCommentHeightPos(RealiveComment comment, double pxPerSecond)
        {
            int top = this.Top;
            bool moved = true;
            // Steps down below each registered comment that this one would touch, until a free
            // band is found or the area is used up.
            while (moved && top + comment.Height <= this.Bottom)
            {
                moved = false;
                foreach (BackPosition pos in posList)
                {
                    if (pos.top < top + comment.Height && top < pos.top + pos.height
                        && isCollision(pos, comment.Left, pxPerSecond))
                    {
                        top = pos.top + pos.height;
                        moved = true;
                    }
                }
            }
            if (top + comment.Height > this.Bottom)
            {
                // No free band: the comment is laid over the others, shifted by the number of
                // such overlaps so that they do not all land on the same line.
                duplicateCount++;
                int range = Math.Max(1, this.Bottom - this.Top - comment.Height);
                top = this.Top + (duplicateCount * comment.Height) % range;
            }
            comment.Top = top;
        }

        /// <summary>
        /// 後から来るコメントが、前のコメントが左端を抜ける前に重なるか
        /// </summary>
        private static bool isCollision(BackPosition pos, int left, double pxPerSecond)
        {
            double right = pos.left + pos.width;
            if (left < right) return true;
            if (pos.speed <= 0) return false;
            // When the earlier comment's right edge reaches x = 0, the new one must not have
            // passed it.
            double leaveTime = right / pos.speed;
            return left - pxPerSecond * leaveTime < 0;
        }

        /// <summary>
        /// コメントを段に登録する
        /// </summary>
        /// <param name="comment">縦位置が決まったコメント</param>
        /// <param name="pxPerSecond">1秒あたりの移動量</param>
        public void addCommentPosition(RealiveComment comment, double pxPerSecond)
        {
            BackPosition pos = new BackPosition();
            pos.top = comment.Top;
            pos.height = comment.Height;
            pos.left = comment.Left;
            pos.width = comment.Width;
            pos.speed = pxPerSecond;
            posList.Add(pos);
            this.MaxCommentBottom = Math.Max(this.MaxCommentBottom, comment.Top + comment.Height - this.Top);
        }
    }
}
