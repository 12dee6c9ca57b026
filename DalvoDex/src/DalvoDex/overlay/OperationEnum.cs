/*
 * Enumerates operations: Default 0, Move 1, and resizing from each of four edges and four corners,
 * numbered 2 to 9.
 */
namespace DalvoDex.overlay {
    public enum OperationEnum {
        Default = 0,
        /// <summary>
        /// 移動
        /// </summary>
        Move = 1, 	
        /// <summary>
        /// 左
        /// </summary>
        LeftResize = 2,

        RightResize = 3,

        TopResize = 4,

        BottomResize = 5,

        LeftTopResize = 6,

        RightTopResize = 7,

        LeftBottomResize = 8,

        RightBottomResize = 9,

    }
}
