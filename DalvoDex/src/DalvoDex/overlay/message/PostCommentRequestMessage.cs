/*
 * Carries what a comment post needs: a port, title, comment text, command, check184 flag and time
 * value, tagged postCommentRequest.
 */
using System;

namespace DalvoDex.overlay.message
{
    [Serializable]
    public class PostCommentRequestMessage : RealiveMessage
    {
        public Int32 tcpPort { get; set; }
        public String title { get; set; }
        public String comment { get; set; }
        public String command { get; set; }
        public Boolean check184 { get; set; }
        public Int64 time { get; set; }

        public PostCommentRequestMessage()
            : base()
        {
            this.orderType = RealiveMessageEnum.postCommentRequest;
        }


    }
}
