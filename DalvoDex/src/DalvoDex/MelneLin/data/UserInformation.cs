/*
 * Extends InformationInfo with an infoType number, an AccountInfo and a UserQuestionInfo. The
 * setters store values without checks, and unlike TagInfo this class carries no DataContract
 * attributes of its own.
 */
namespace DalvoDex.MelneLin.data
{
    /// <summary>
    /// ユーザー別インフォメーション(質問への回答など)
    /// </summary>
    public class UserInformation : InformationInfo
    {
        // private
        private int _infoType;
        private AccountInfo _account;
        private UserQuestionInfo _userQuestion;

        // property
        public int infoType
        {
            get { return _infoType; }
            set { _infoType = value; }
        }

        public AccountInfo account
        {
            get { return _account; }
            set { _account = value; }
        }

        public UserQuestionInfo userQuestion
        {
            get { return _userQuestion; }
            set { _userQuestion = value; }
        }
    }
}
