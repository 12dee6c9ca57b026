/*
 * Wraps the realive endpoints of the remote service. Every method follows one pattern. It builds a
 * JSON dictionary, from a data object through ConvertService or by hand from ids, and wraps it
 * with createJson under an action name. It then posts it through the shared HttpService and throws
 * on a null, empty or whitespace reply. Where a value is returned, the reply is parsed with
 * responseJson or responseObject and converted back. Unlike the reservation service, none of these
 * methods checks accountInfo before sending.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Security.Cryptography;
using DalvoDex.MelneLin.data;

namespace DalvoDex.MelneLin.api
{
    /// <summary>
    /// 実況を行うサービス
    /// </summary>
    public class RealiveService
    {
        private static string service_name = "realive";
        private static string search_service_name = "realivesearch";
        internal AccountInfo accountInfo { get; set; }
        public HttpService httpService { get; set; }
        public RealiveService(HttpService httpService)
        {
            this.httpService = httpService;
        }

        /// <summary>
        /// 実況を登録する
        /// </summary>
        /// <param name="realiveInfo">実況情報</param>
        /// <returns>登録した実況情報</returns>
        public RealiveApiInfo add(RealiveApiInfo realiveInfo)
        {
            // Sends the whole object under action "add" and returns a new RealiveApiInfo converted
            // from the reply; the argument is not updated here.
            ConvertService convertService = new ConvertService();
            Dictionary<string, object> jsonInfo = convertService.convertToJsonObject(realiveInfo);
            string jsonText = httpService.createJson("add", jsonInfo);
            string url = "http://service.example/api/realive";

            string r = httpService.post(url, jsonText);

            if (r == null || r.Trim().Length == 0)
            {
                throw new Exception("実況登録に失敗しました。");
            }
            Dictionary<string, object> res = httpService.responseJson(r, "実況登録");

            RealiveApiInfo addInfo = convertService.convertRealiveApiInfo(res);
            return addInfo;
        }

        /// <summary>
        /// 実況を編集する
        /// </summary>
        /// <param name="realiveInfo">実況情報</param>
        /// <returns>編集した実況情報</returns>
        public RealiveApiInfo modify(RealiveApiInfo realiveInfo)
        {
            // Same as add except for action "modify"; the result again comes from the reply.
            ConvertService convertService = new ConvertService();
            Dictionary<string, object> jsonInfo = convertService.convertToJsonObject(realiveInfo);
            string jsonText = httpService.createJson("modify", jsonInfo);
            string url = "http://service.example/api/realive";

            string r = httpService.post(url, jsonText);

            if (r == null || r.Trim().Length == 0)
            {
                throw new Exception("実況編集に失敗しました。");
            }
            Dictionary<string, object> res = httpService.responseJson(r, "実況編集");

            RealiveApiInfo addInfo = convertService.convertRealiveApiInfo(res);
            return addInfo;
        }

        /// <summary>
        /// 条件をもとに実況検索を行う。
        /// </summary>
        /// <param name="cond">検索条件</param>
        /// <returns>検索した結果</returns>
        public RealiveSearchResult search(RealiveSearchCondition cond)
        {
            // Converts the condition object and posts it with action "apiSearch" to the genapi
            // search path rather than the api one.
            ConvertService convertService = new ConvertService();
            Dictionary<string, object> jsonInfo = convertService.convertToJsonObject(cond);
            string jsonText = httpService.createJson("apiSearch", jsonInfo);
            string url = "http://service.example/genapi/realivesearch";

            string r = httpService.post(url, jsonText);

            if (r == null || r.Trim().Length == 0)
            {
                throw new Exception("実況検索に失敗しました。");
            }
            Dictionary<string, object> res = httpService.responseJson(r, "実況検索");

            RealiveSearchResult searchResult = convertService.convertRealiveSearchResult(res);
            return searchResult;
        }

        /// <summary>
        /// 実況の削除を行う。
        /// </summary>
        /// <param name="realiveId">削除する実況のID</param>
        public void delete(string realiveId)
        {
            // Only the id is sent, and the parsed reply is not used afterwards.
            Dictionary<string, object> jsonInfo = new Dictionary<string, object>();
            jsonInfo.Add("realiveId", realiveId);
            string jsonText = httpService.createJson("delete", jsonInfo);
            string url = "http://service.example/api/realive";

            string r = httpService.post(url, jsonText);

            if (r == null || r.Trim().Length == 0)
            {
                throw new Exception("実況削除に失敗しました。");
            }
            Dictionary<string, object> res = httpService.responseJson(r, "実況削除");
        }

        /// <summary>
        /// 実況を取得する
        /// </summary>
        /// <param name="realiveId">取得する実況Id</param>
        /// <returns>取得した実況情報</returns>
        public RealiveApiInfo select(string realiveId)
        {
            ConvertService convertService = new ConvertService();
            Dictionary<string, object> jsonInfo = new Dictionary<string, object>();
            jsonInfo.Add("realiveId", realiveId);
            // The action name here is "get", not "select".
            string jsonText = httpService.createJson("get", jsonInfo);
            string url = "http://service.example/api/realive";

            string r = httpService.post(url, jsonText);

            if (r == null || r.Trim().Length == 0)
            {
                throw new Exception("実況詳細取得に失敗しました。");
            }
            Dictionary<string, object> res = httpService.responseJson(r, "実況詳細取得");

            RealiveApiInfo info = convertService.convertRealiveApiInfo(res);
            return info;

        }


        /// <summary>
        /// 実況IDリストから実況の詳細情報を取得する
        /// </summary>
        /// <param name="realiveIdList">取得する実況Idのリスト</param>
        /// <returns>取得した実況リスト</returns>
        public List<RealiveApiInfo> selectRealiveList(List<string> realiveIdList)
        {
            ConvertService convertService = new ConvertService();
            Dictionary<string, object> jsonInfo = new Dictionary<string, object>();
            // Copies the ids into a non-generic ArrayList, which is what goes into the JSON
            // dictionary. A null realiveIdList throws NullReferenceException in the loop, and an
            // empty one sends an empty list.
            ArrayList idList = new ArrayList();
            foreach (string id in realiveIdList)
            {
                idList.Add(id);
            }
            jsonInfo.Add("realiveIdList", idList);
            string jsonText = httpService.createJson("selectByRealiveIdList", jsonInfo);
            string url = "http://service.example/api/realive";

            string r = httpService.post(url, jsonText);

            if (r == null || r.Trim().Length == 0)
            {
                throw new Exception("実況一覧詳細取得に失敗しました。");
            }
            // The parsed reply must be a list; a result that is not an ArrayList makes the cast
            // throw.
            ArrayList res = (ArrayList)httpService.responseObject(r, "実況一覧詳細取得");
            List<RealiveApiInfo> infoList = convertService.convertRealiveApiInfoList(res);
            return infoList;
        }

        // 実況サムネイルファイルのアップロードを行う
        public string uploadThumbnailFile(string thumbnailFile)
        {
            // Sends the file itself through httpService.upload instead of post, with no JSON body,
            // and returns the thumbnailId string from the reply.
            ConvertService convertService = new ConvertService();
            string url = "http://service.example/realive/realiveAdd/upload";
            string r = httpService.upload(url, thumbnailFile);

            if (r == null || r.Trim().Length == 0)
            {
                throw new Exception("実況サムネイルファイルアップロードに失敗しました。");
            }
            Dictionary<string, object> res = httpService.responseJson(r, "実況サムネイルファイルアップロード");

            // A parsed reply without thumbnailId counts as failure; a non-string value under that
            // key makes the cast throw InvalidCastException.
            if (res.ContainsKey("thumbnailId"))
            {
                return (string)res["thumbnailId"];
            }
            else
            {
                throw new Exception("実況サムネイルファイルアップロードに失敗しました。");
            }
        }

        /// <summary>
        /// 実況を強制削除する
        /// </summary>
        /// <param name="realiveId">強制削除する実況のID</param>
        public void forceDelete(string realiveId)
        {
            // Same shape as delete, but with action "forceDelete" and the adminapi realive path.
            Dictionary<string, object> jsonInfo = new Dictionary<string, object>();
            jsonInfo.Add("realiveId", realiveId);
            string jsonText = httpService.createJson("forceDelete", jsonInfo);
            string url = "http://service.example/adminapi/realive";

            string r = httpService.post(url, jsonText);

            if (r == null || r.Trim().Length == 0)
            {
                throw new Exception("実況強制削除に失敗しました。");
            }
            Dictionary<string, object> res = httpService.responseJson(r, "実況強制削除");
        }

   }
}
