/*
 * Sends the NG word admin calls that list, add and delete NG words. Each builds an envelope with
 * HttpService.createJson, POSTs it to adminapi/ngword and unwraps the reply with responseJson or
 * responseObject. Blank replies and errors the server reports become exceptions, and
 * ConvertService maps results to MelneLinNGInfo objects.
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
    /// NGワードサービス。
    /// </summary>
    public class NGWordService
    {
        private const string service_name = "ngword";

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

        public NGWordService(HttpService httpService)
        {
            this.httpService = httpService;
        }

        /// <summary>
        /// NGワード一覧
        /// </summary>
        public List<MelneLinNGInfo> selectlist()
        {
            // Returns null without contacting the server unless accountInfo has been set; add and
            // delete make no such check.
            if (accountInfo == null)
            {
                return null;
            }
            Dictionary<string, object> param = new Dictionary<string, object>();
            // An empty dictionary is passed, so the envelope carries "params":{} rather than
            // omitting params.
            string json = httpService.createJson("selectlist", param);
            string url = "http://service.example/adminapi/ngword";
            string result = httpService.post(url, json);
            if (result == null || result.Trim().Length == 0)
            {
                throw new Exception("NGワード一覧取得に失敗しました。");
            }
            // The result must be a JSON array, which JavaScriptSerializer yields as ArrayList;
            // anything else throws InvalidCastException.
            ArrayList arrayList = (ArrayList)httpService.responseObject(result, "NGワード一覧取得");
            ConvertService convertService = new ConvertService();
            List<MelneLinNGInfo> infoList = convertService.convertNGInfoList(arrayList);
            return infoList;
        }

        /// <summary>
        /// NGワードを追加する
        /// </summary>
        public MelneLinNGInfo add(string ngWord)
        {
            Dictionary<string, object> param = new Dictionary<string, object>();
            // The word is sent as a plain string under ngword; the returned entry comes from the
            // server's result, not from the argument.
            param.Add("ngword", ngWord);
            string json = httpService.createJson("add", param);
            string url = "http://service.example/adminapi/ngword";
            string result = httpService.post(url, json);
            if (result == null || result.Trim().Length == 0)
            {
                throw new Exception("NGワード追加に失敗しました。");
            }
            Dictionary<string, object> dic = httpService.responseJson(result, "NGワード追加");
            ConvertService convertService = new ConvertService();
            MelneLinNGInfo retInfo = convertService.convertNGInfo(dic);
            return retInfo;
        }

        /// <summary>
        /// NGワードを削除する
        /// </summary>
        public void delete(List<string> ngWordList)
        {
            Dictionary<string, object> param = new Dictionary<string, object>();
            ArrayList ngWords = new ArrayList();
            // Copied into an ArrayList that serializes as a JSON array, e.g. ["a","b"]; an empty
            // list sends [] and a null list throws NullReferenceException here.
            foreach (string item in ngWordList)
            {
                ngWords.Add(item);
            }
            param.Add("ngWords", ngWords);
            string json = httpService.createJson("delete", param);
            string url = "http://service.example/adminapi/ngword";
            string result = httpService.post(url, json);
            if (result == null || result.Trim().Length == 0)
            {
                throw new Exception("NGワード削除に失敗しました。");
            }
            // The result is not used; completing without an exception means the delete succeeded.
            Dictionary<string, object> dic = httpService.responseJson(result, "NGワード削除");
        }

    }
}
