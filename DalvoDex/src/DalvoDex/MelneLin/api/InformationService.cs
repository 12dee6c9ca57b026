/*
 * Sends the information calls that list, open, add, modify and delete entries, and open or delete
 * entries addressed to a user. Entry operations POST to api/info and the two user operations to
 * api/userInfo. Each request goes through HttpService.createJson and post, then responseJson or
 * responseObject, which raise errors the server reports. A null or blank reply raises an exception
 * naming the operation, and results are mapped to data objects by a new ConvertService per call.
 * The HttpService given to the constructor is the only shared state.
 */
using System;
using System.Collections.Generic;
using System.Web.Script.Serialization;
using DalvoDex.MelneLin.data;
using System.Collections;
using Ionic.Zip;

namespace DalvoDex.MelneLin.api
{
    /// <summary>
    /// インフォメーション関連のサービス。
    /// </summary>
    public class InformationService
    {
        private const string service_name = "info";
        private const string user_service_name = "userInfo";

        private AccountInfo accountInfoValue;
        private HttpService httpServiceValue;
        internal AccountInfo accountInfo
        {
            get { return accountInfoValue; }
            set { accountInfoValue = value; }
        }

        public HttpService httpService
        {
            get { return httpServiceValue; }
            set { httpServiceValue = value; }
        }

        /// <summary>
        /// Keeps the given HttpService by reference; its cookie container and cookieInfo are what
        /// go out with these calls.
        /// </summary>
        public InformationService(HttpService httpService)
        {
            this.httpService = httpService;
        }

        /// <summary>
        /// インフォメーション一覧
        /// </summary>
        public InformationResultInfo selectInformationList()
        {
            Dictionary<string, object> param = new Dictionary<string, object>();
            // Sent without a params member; the reply's result is one object, converted whole into
            // InformationResultInfo rather than into a list.
            string json = httpService.createJson("selectInformationList");
            string url = "http://service.example/api/info";

            string result = httpService.post(url, json);
            // responseJson would return null for a blank body, so this check turns that case into
            // an exception first.
            if (result == null || result.Trim().Length == 0)
            {
                throw new Exception("インフォメーション取得に失敗しました。");
            }
            Dictionary<string, object> jsonData = httpService.responseJson(result, "インフォメーション取得");
            ConvertService convertService = new ConvertService();
            InformationResultInfo retInfo = convertService.convertInformationResultInfo(jsonData);
            return retInfo;
        }

        /// <summary>
        /// お知らせ一覧
        /// </summary>
        public List<InformationInfo> notification()
        {
            // notification expects result to be a JSON array, hence responseObject and the
            // ArrayList cast; a non-array result throws InvalidCastException and a missing one
            // KeyNotFoundException.
            string json = httpService.createJson("notification");
            string url = "http://service.example/api/info";

            string result = httpService.post(url, json);
            if (result == null || result.Trim().Length == 0)
            {
                throw new Exception("インフォメーション取得に失敗しました。");
            }
            ArrayList arrayData = (ArrayList)httpService.responseObject(result, "インフォメーション取得");
            ConvertService convertService = new ConvertService();
            List<InformationInfo> retInfo = convertService.convertInformationList(arrayData);
            return retInfo;
        }

        /// <summary>
        /// インフォメーションを開く
        /// </summary>
        public InformationInfo open(string informationId)
        {
            Dictionary<string, object> param = new Dictionary<string, object>();
            // The id is sent as a plain string under informationId.
            param.Add("informationId", informationId);
            string json = httpService.createJson("open", param);
            string url = "http://service.example/api/info";

            string result = httpService.post(url, json);
            if (result == null || result.Trim().Length == 0)
            {
                throw new Exception("インフォメーション取得に失敗しました。");
            }
            Dictionary<string, object> jsonData = httpService.responseJson(result, "インフォメーション取得");
            ConvertService convertService = new ConvertService();
            // If the reply has no result member, responseJson returns null and that null is what
            // convertInformationInfo receives.
            InformationInfo retInfo = convertService.convertInformationInfo(jsonData);
            return retInfo;
        }

        /// <summary>
        /// ユーザーのインフォメーションを開く
        /// </summary>
        public UserInformation openUserInformation(string userInformationId)
        {
            Dictionary<string, object> param = new Dictionary<string, object>();
            // The user entry's id goes under informationId, the same key open uses; the order
            // openUserInfo and the userInfo URL select the user endpoint.
            param.Add("informationId", userInformationId);
            string json = httpService.createJson("openUserInfo", param);
            string url = "http://service.example/api/userInfo";

            string result = httpService.post(url, json);
            if (result == null || result.Trim().Length == 0)
            {
                throw new Exception("インフォメーション取得に失敗しました。");
            }
            Dictionary<string, object> jsonData = httpService.responseJson(result, "インフォメーション取得");
            ConvertService convertService = new ConvertService();
            UserInformation retInfo = convertService.convertUserInformation(jsonData);
            return retInfo;
        }

        /// <summary>
        /// インフォメーションを削除する
        /// </summary>
        public void delete(string informationId)
        {
            Dictionary<string, object> param = new Dictionary<string, object>();
            param.Add("informationId", informationId);
            string json = httpService.createJson("delete", param);
            string url = "http://service.example/api/info";

            string result = httpService.post(url, json);
            if (result == null || result.Trim().Length == 0)
            {
                throw new Exception("インフォメーション削除に失敗しました。");
            }
            // The result is not used; finishing without an exception is the only sign of success.
            Dictionary<string, object> jsonData = httpService.responseJson(result, "インフォメーション削除");

        }

        /// <summary>
        /// ユーザー対象のインフォメーションを削除する
        /// </summary>
        public void deleteUserInfo(string userInformationId)
        {
            Dictionary<string, object> param = new Dictionary<string, object>();
            // Here the id goes under userInformationId, while openUserInformation sends it under
            // informationId.
            param.Add("userInformationId", userInformationId);
            string json = httpService.createJson("deleteUserInfo", param);
            string url = "http://service.example/api/userInfo";

            string result = httpService.post(url, json);
            if (result == null || result.Trim().Length == 0)
            {
                throw new Exception("インフォメーション削除に失敗しました。");
            }
            Dictionary<string, object> jsonData = httpService.responseJson(result, "インフォメーション削除");
        }

        /// <summary>
        /// インフォメーションを追加する
        /// </summary>
        public InformationInfo add(InformationInfo info)
        {
            ConvertService convertSerivce = new ConvertService();
            Dictionary<string, object> param = new Dictionary<string, object>();
            Dictionary<string, object> jsonObj = convertSerivce.convertToJsonObject(info);
            // The entry is flattened by ConvertService and nested under information, e.g.
            // "params":{"information":{...}}.
            param.Add("information", jsonObj);
            string json = httpService.createJson("add", param);
            string url = "http://service.example/api/info";

            string result = httpService.post(url, json);
            if (result == null || result.Trim().Length == 0)
            {
                throw new Exception("インフォメーション追加に失敗しました。");
            }
            Dictionary<string, object> jsonData = httpService.responseJson(result, "インフォメーション追加");

            // The returned entry is built from the server's result, so values the server fills in
            // appear here rather than in the argument.
            InformationInfo retInfo = convertSerivce.convertInformationInfo(jsonData);
            return retInfo;
        }

        /// <summary>
        /// インフォメーションを変更する
        /// </summary>
        public InformationInfo modify(InformationInfo info)
        {
            ConvertService convertSerivce = new ConvertService();
            Dictionary<string, object> param = new Dictionary<string, object>();
            Dictionary<string, object> jsonObj = convertSerivce.convertToJsonObject(info);
            param.Add("information", jsonObj);
            // Same request shape as add, with the order modify.
            string json = httpService.createJson("modify", param);
            string url = "http://service.example/api/info";

            string result = httpService.post(url, json);
            if (result == null || result.Trim().Length == 0)
            {
                throw new Exception("インフォメーション変更に失敗しました。");
            }
            Dictionary<string, object> jsonData = httpService.responseJson(result, "インフォメーション変更");

            InformationInfo retInfo = convertSerivce.convertInformationInfo(jsonData);
            return retInfo;
        }

    }
}
