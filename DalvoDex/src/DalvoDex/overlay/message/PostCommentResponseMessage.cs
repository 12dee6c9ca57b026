/*
 * A reply carrying a numeric response code and message text, tagged postCommentResponse so
 * receivers can match it.
 */
using System;

namespace DalvoDex.overlay.message
{

    [Serializable]
    public class PostCommentResponseMessage : RealiveMessage
    {
        public int responseCode { get; set; }
        public String message { get; set; }

         public PostCommentResponseMessage()
            : base()
        {
            this.orderType = RealiveMessageEnum.postCommentResponse;
        }
    }
}
