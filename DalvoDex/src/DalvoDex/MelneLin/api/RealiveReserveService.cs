/*
 * Manages reservations through the reserve endpoint. Each method builds a small JSON dictionary,
 * wraps it with createJson under an action name, and posts it through the shared HttpService. A
 * null, empty or whitespace reply counts as failure. select and selectlist return null without
 * sending anything until accountInfo has been set, which MelneLinApi does on login. reserve and
 * cancel send their requests either way.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Security.Cryptography;
using DalvoDex.MelneLin.data;

namespace DalvoDex.MelneLin.api
{
    /// <summary>
    /// 実況予約を行うサービス
    /// </summary>
    public class RealiveReserveService
    {
        /// <summary>
        /// Only reserve uses this as its action name; the other methods pass literal names.
        /// </summary>
        private static string service_name = "reserve";

        internal AccountInfo accountInfo { get; set; }
        public HttpService httpService { get; set; }

        public RealiveReserveService(HttpService httpService)
        {
            this.httpService = httpService;
        }

        /// <summary>
        /// 指定した実況を予約する
        /// </summary>
        /// <param name="realiveId">予約する実況Id</param>
        public void reserve(string realiveId)
        {
            Dictionary<string, object> jsonInfo = new Dictionary<string, object>();
            jsonInfo.Add("realiveId", realiveId);
            string jsonText = httpService.createJson(service_name, jsonInfo);
            string url = "http://service.example/api/reserve";

            string r = httpService.post(url, jsonText);

            if (r == null || r.Trim().Length == 0)
            {
                throw new Exception("実況予約に失敗しました。");
            }
            Dictionary<string, object> res = httpService.responseJson(r, "実況予約");
        }

        /// <summary>
        /// ユーザの予約一覧を取得する
        /// </summary>
        /// <returns>実況予約一覧</returns>
        public List<RealiveReserveInfo> selectlist()
        {
            // While no login has supplied accountInfo, no request is made, and callers get null
            // rather than an empty list.
            if (accountInfo == null)
            {
                return null;
            }

            Dictionary<string, object> jsonInfo = new Dictionary<string, object>();
            // The request carries no parameters, only the action "selectList".
            string jsonText = httpService.createJson("selectList", jsonInfo);
            string url = "http://service.example/api/reserve";

            string r = httpService.post(url, jsonText);

            if (r == null || r.Trim().Length == 0)
            {
                throw new Exception("実況予約取得に失敗しました。");
            }
            // The parsed reply must be an ArrayList; any other shape makes this cast throw
            // InvalidCastException.
            ArrayList res = (ArrayList)httpService.responseObject(r, "実況予約取得");

            ConvertService convertService = new ConvertService();
            List<RealiveReserveInfo> resList = convertService.convertReserveListInfo(res);
            return resList;
        }

        /// <summary>
        /// 指定した実況を取得する
        /// </summary>
        /// <param name="realiveId">取得する実況Id</param>
        /// <returns>取得した実況情報</returns>
        public RealiveReserveInfo select(string realiveId)
        {
            if (accountInfo == null)
            {
                return null;
            }

            Dictionary<string, object> jsonInfo = new Dictionary<string, object>();
            jsonInfo.Add("realiveId", realiveId);
            string jsonText = httpService.createJson("select", jsonInfo);
            string url = "http://service.example/api/reserve";

            string r = httpService.post(url, jsonText);

            if (r == null || r.Trim().Length == 0)
            {
                throw new Exception("実況予約取得に失敗しました。");
            }
            // Unlike selectlist, this expects a single object, which is converted into one
            // RealiveReserveInfo.
            Dictionary<string, object> res = httpService.responseJson(r, "実況予約取得");

            ConvertService convertService = new ConvertService();
            RealiveReserveInfo reserveInfo = convertService.convertRealiveReserveInfo(res);
            return reserveInfo;
        }

        /// <summary>
        /// 指定した実況予約をキャンセルする
        /// </summary>
        /// <param name="realiveId">キャンセルする実況Id</param>
        public void cancel(string realiveId)
        {
            // Mirrors reserve but uses action "cancel"; the parsed response is not used
            // afterwards.
            Dictionary<string, object> jsonInfo = new Dictionary<string, object>();
            jsonInfo.Add("realiveId", realiveId);
            string jsonText = httpService.createJson("cancel", jsonInfo);
            string url = "http://service.example/api/reserve";

            string r = httpService.post(url, jsonText);

            if (r == null || r.Trim().Length == 0)
            {
                throw new Exception("実況予約キャンセルに失敗しました。");
            }
            Dictionary<string, object> res = httpService.responseJson(r, "実況予約キャンセル");
        }

    }
}
