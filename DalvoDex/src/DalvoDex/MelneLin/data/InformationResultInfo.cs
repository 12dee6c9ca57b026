/*
 * Groups a list of InformationInfo with a list of UserInformation. Neither list is created here,
 * so both are null until a caller assigns them.
 */
using System.Collections.Generic;

namespace DalvoDex.MelneLin.data
{
    public class InformationResultInfo
    {
        // private
        private List<InformationInfo> _informationList;
        private List<UserInformation> _userInformationList;

        // property
        public List<InformationInfo> informationList
        {
            get { return _informationList; }
            set { _informationList = value; }
        }

        public List<UserInformation> userInformationList
        {
            get { return _userInformationList; }
            set { _userInformationList = value; }
        }
    }
}
