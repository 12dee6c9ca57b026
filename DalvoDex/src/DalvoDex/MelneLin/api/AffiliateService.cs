/*
 * Runs search, add, modify and delete operations on affiliate records by posting JSON through the
 * HttpService passed to the constructor, always to the same admin affiliate endpoint. search, add
 * and modify build their request bodies with ConvertService from the condition or the
 * AffiliateInfo. delete builds its body by hand from a list of ids. Every method throws when the
 * reply is null or blank and otherwise passes it to responseJson. search, add and modify then
 * convert the parsed reply with the same ConvertService instance into the object they return.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DalvoDex.MelneLin.data;

namespace DalvoDex.MelneLin.api
{
    public class AffiliateService
    {
        /// <summary>
        /// サービス名
        /// </summary>
        private const String service_name = "affiliate";
        
        /// <summary>
        /// アカウント情報
        /// </summary>
        private AccountInfo _accountInfo;
        /// <summary>
        /// アカウント情報
        /// </summary>
        internal AccountInfo accountInfo
        {
            get { return _accountInfo; }
            set { _accountInfo = value; }
        }

        /// <summary>
        /// httpでjsonを送受信するクラス
        /// </summary>
        private HttpService _httpService;
        /// <summary>
        /// httpでjsonを送受信するクラス
        /// </summary>
        public HttpService httpService
        {
            get { return _httpService; }
            set { _httpService = value; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="httpService"></param>
        public AffiliateService(HttpService httpService)
        {
            // The reference is read through the property on every call, so assigning a different
            // HttpService later changes where requests go.
            this.httpService = httpService;

        }


        /// <summary>
        /// アフィリエイト一覧取得
        /// </summary>
        /// <param name="cond">検索条件</param>
        /// <returns>アフィリエイト検索結果</returns>
        public AffiliateSearchResult search(AffiliateSearchCondition cond)
        {
            // One converter serves both the request and the reply here, unlike AccountService,
            // which creates a second one.
            ConvertService conv = new ConvertService();
            Dictionary<String, Object> jsonObject = conv.convertToJsonObject(cond);
            String serviceStr = httpService.createJson("search", jsonObject);

            const string URI = "https://notes.example/adminapi/affiliate";
            String response = httpService.post(URI, serviceStr);

            if (response == null || response.Trim().Length == 0)
            {
                throw new Exception("アフィリエイト検索に失敗しました。");
            }

            Dictionary<String, Object> responseObject = httpService.responseJson(response, "アフィリエイト検索");

            // Turns the parsed reply into the search result; a blank reply never reaches this line
            // because it already threw.
            AffiliateSearchResult result = conv.convertAffiliateSearchResult(responseObject);

            return result;
        }

        /// <summary>
        /// アフィリエイト追加
        /// </summary>
        /// <param name="affiliateInfo">追加アフィリエイト情報</param>
        /// <returns>アフィリエイト情報</returns>
        public AffiliateInfo add(AffiliateInfo affiliateInfo)
        {
            ConvertService conv = new ConvertService();
            Dictionary<String, Object> jsonObject = conv.convertToJsonObject(affiliateInfo);
            // add and modify post the same kind of body to the same endpoint and differ only in
            // the operation name given to createJson.
            String serviceStr = httpService.createJson("add", jsonObject);

            const string URI = "https://notes.example/adminapi/affiliate";
            String response = httpService.post(URI, serviceStr);

            if (response == null || response.Trim().Length == 0)
            {
                throw new Exception("アフィリエイト追加に失敗しました。");
            }

            Dictionary<String, Object> responseObject = httpService.responseJson(response, "アフィリエイト追加");

            // Returns the record as the server sent it back, which may hold values such as an
            // assigned id that the input lacked.
            AffiliateInfo addAffiliateInfo = conv.convertAffiliateInfo(responseObject);

            return addAffiliateInfo;
        }

        /// <summary>
        /// アフィリエイト編集
        /// </summary>
        /// <param name="affiliateInfo">編集アフィリエイト情報</param>
        /// <returns>アフィリエイト情報</returns>
        public AffiliateInfo modify(AffiliateInfo affiliateInfo)
        {
            ConvertService conv = new ConvertService();
            Dictionary<String, Object> jsonObject = conv.convertToJsonObject(affiliateInfo);
            String serviceStr = httpService.createJson("modify", jsonObject);
            const string URI = "https://notes.example/adminapi/affiliate";
            String response = httpService.post(URI, serviceStr);

            if (response == null || response.Trim().Length == 0)
            {
                throw new Exception("アフィリエイト編集に失敗しました。");
            }

            Dictionary<String, Object> responseObject = httpService.responseJson(response, "アフィリエイト編集");

            // The reply is converted into a new AffiliateInfo; the affiliateInfo argument is not
            // updated.
            AffiliateInfo addAffiliateInfo = conv.convertAffiliateInfo(responseObject);

            return addAffiliateInfo;
        }

        /// <summary>
        /// アフィリエイト削除
        /// </summary>
        /// <param name="affiliateIdList">アフィリエイトID</param>
        public void delete(List<String> affiliateIdList)
        {
            Dictionary<String, Object> param = new Dictionary<String, Object>();

            // The ids are copied into a non-generic ArrayList before being stored in the request.
            // An empty list sends an empty array, and a null list throws NullReferenceException in
            // the foreach.
            ArrayList affiliateIds = new ArrayList();

            // Order is kept and duplicates are not removed, so ["a","a"] is sent as two entries.
            foreach (String affiliateId in affiliateIdList)
            {
                affiliateIds.Add(affiliateId);
            }

            param.Add("affiliateIds", affiliateIds);

            String serviceStr = httpService.createJson("delete", param);
            const string URI = "https://notes.example/adminapi/affiliate";
            String response = httpService.post(URI, serviceStr);

            if (response == null || response.Trim().Length == 0)
            {
                throw new Exception("アフィリエイト削除に失敗しました。");
            }

            // No result is returned; a bad reply can only surface through the exception for a
            // blank response or through what responseJson does.
            Dictionary<String, Object> responseObject = httpService.responseJson(response, "アフィリエイト削除");
        }
    }
}
