/*
 * Sends the FAQ admin calls that list, add, modify and delete questions and question categories.
 * Each method builds a request envelope with HttpService.createJson from an order name and
 * optional params, then POSTs it to the same adminapi/faq URL. A null or blank reply is rejected,
 * and HttpService.responseJson or responseObject raises any error the server reports and unwraps
 * the result. Methods that return data map that result through a new ConvertService; the delete
 * methods discard it, so success means no exception. The only shared state is the HttpService
 * passed to the constructor, whose cookies go with every call.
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
    /// FAQ関連のサービス。
    /// </summary>
    public class FAQService
    {
        private const string service_name = "faq";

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
        /// The HttpService is kept by reference, so its cookie container and cookieInfo are the
        /// ones sent with every call made here and by any other service built on the same instance.
        /// </summary>
        public FAQService(HttpService httpService)
        {
            this.httpService = httpService;
        }

        /// <summary>
        /// 質問カテゴリー一覧取得
        /// </summary>
        public List<QuestionCategoryInfo> selectList()
        {
            // The overload without params leaves the params member out entirely, so the envelope
            // holds only version and order.
            string json = httpService.createJson("selectlist");
            string url = "http://service.example/adminapi/faq";
            string result = httpService.post(url, json);
            // responseObject and responseJson would return null for a blank body; this check turns
            // that case into an exception first.
            if (result == null || result.Trim().Length == 0)
            {
                throw new Exception("FAQ一覧取得に失敗しました。");
            }
            // responseObject hands back the raw result value, and JavaScriptSerializer builds JSON
            // arrays as ArrayList, so a non-array result throws InvalidCastException here.
            ArrayList arrayList = (ArrayList)httpService.responseObject(result, "FAQ一覧取得");
            ConvertService convertService = new ConvertService();
            List<QuestionCategoryInfo> ret = convertService.convertQuestionCategoryList(arrayList);
            return ret;
        }

        /// <summary>
        /// 質問を追加する
        /// </summary>
        public QuestionInfo add(QuestionInfo questionInfo)
        {
            ConvertService convertService = new ConvertService();
            Dictionary<string, object> paramData = new Dictionary<string, object>();
            // The question is flattened to a dictionary and nested under questionInfo, giving e.g.
            // {"version":"3.0","order":"add","params":{"questionInfo":{...}}}.
            Dictionary<string, object> jsonObj = convertService.convertToJsonObject(questionInfo);
            paramData.Add("questionInfo", jsonObj);
            string json = httpService.createJson("add", paramData);
            string url = "http://service.example/adminapi/faq";
            string result = httpService.post(url, json);
            if (result == null || result.Trim().Length == 0)
            {
                throw new Exception("FAQ追加に失敗しました。");
            }
            Dictionary<string, object> dic = httpService.responseJson(result, "FAQ追加");

            // The returned question is built from the server's result, so values the server fills
            // in appear here; if the reply has no result member, null is passed to
            // convertQuestionInfo.
            QuestionInfo retQuestionInfo = convertService.convertQuestionInfo(dic);
            return retQuestionInfo;
        }

        /// <summary>
        /// カテゴリーを追加する
        /// </summary>
        public QuestionCategoryInfo addCategory(QuestionCategoryInfo categoryInfo)
        {
            ConvertService convertService = new ConvertService();
            Dictionary<string, object> paramData = new Dictionary<string, object>();
            Dictionary<string, object> jsonObj = convertService.convertToJsonObject(categoryInfo);
            paramData.Add("categoryInfo", jsonObj);
            // Same envelope shape as add, with the category nested under categoryInfo and the
            // order addCategory.
            string json = httpService.createJson("addCategory", paramData);
            string url = "http://service.example/adminapi/faq";
            string result = httpService.post(url, json);
            if (result == null || result.Trim().Length == 0)
            {
                throw new Exception("カテゴリ追加に失敗しました。");
            }
            Dictionary<string, object> dic = httpService.responseJson(result, "カテゴリ追加");

            QuestionCategoryInfo retCategoryInfo = convertService.convertQuestionCategoryInfo(dic);
            return retCategoryInfo;
        }

        /// <summary>
        /// 質問を修正する
        /// </summary>
        public QuestionInfo modify(QuestionInfo questionInfo)
        {
            ConvertService convertService = new ConvertService();
            Dictionary<string, object> paramData = new Dictionary<string, object>();
            Dictionary<string, object> jsonObj = convertService.convertToJsonObject(questionInfo);
            paramData.Add("questionInfo", jsonObj);
            // Identical request to add except for the order name modify.
            string json = httpService.createJson("modify", paramData);
            string url = "http://service.example/adminapi/faq";
            string result = httpService.post(url, json);
            if (result == null || result.Trim().Length == 0)
            {
                throw new Exception("FAQ編集に失敗しました。");
            }
            Dictionary<string, object> dic = httpService.responseJson(result, "FAQ編集");

            QuestionInfo retQuestionInfo = convertService.convertQuestionInfo(dic);
            return retQuestionInfo;
        }

        /// <summary>
        /// カテゴリを修正する
        /// </summary>
        public QuestionCategoryInfo modifyCategory(QuestionCategoryInfo categoryInfo)
        {
            ConvertService convertService = new ConvertService();
            Dictionary<string, object> paramData = new Dictionary<string, object>();
            Dictionary<string, object> jsonObj = convertService.convertToJsonObject(categoryInfo);
            paramData.Add("categoryInfo", jsonObj);
            // Identical request to addCategory except for the order name modifyCategory.
            string json = httpService.createJson("modifyCategory", paramData);
            string url = "http://service.example/adminapi/faq";
            string result = httpService.post(url, json);
            if (result == null || result.Trim().Length == 0)
            {
                throw new Exception("カテゴリ編集に失敗しました。");
            }
            Dictionary<string, object> dic = httpService.responseJson(result, "カテゴリ編集");

            QuestionCategoryInfo retCategoryInfo = convertService.convertQuestionCategoryInfo(dic);
            return retCategoryInfo;
        }

        /// <summary>
        /// 質問を削除する
        /// </summary>
        public void delete(string questionId)
        {
            Dictionary<string, object> paramData = new Dictionary<string, object>();
            // The id is sent as a plain string under questionId.
            paramData.Add("questionId", questionId);
            string json = httpService.createJson("delete", paramData);
            string url = "http://service.example/adminapi/faq";
            string result = httpService.post(url, json);
            if (result == null || result.Trim().Length == 0)
            {
                throw new Exception("FAQ削除に失敗しました。");
            }
            // The parsed result is not used; the call matters only because it throws when the
            // status is -1.
            Dictionary<string, object> dic = httpService.responseJson(result, "FAQ削除");
        }

        /// <summary>
        /// カテゴリを削除する
        /// </summary>
        public void deleteCategory(string categoeyId)
        {
            Dictionary<string, object> paramData = new Dictionary<string, object>();
            // The category id travels under the key questionId, the same key delete uses; only the
            // order name deleteCategory distinguishes the two requests.
            paramData.Add("questionId", categoeyId);
            string json = httpService.createJson("deleteCategory", paramData);
            string url = "http://service.example/adminapi/faq";
            string result = httpService.post(url, json);
            if (result == null || result.Trim().Length == 0)
            {
                throw new Exception("カテゴリ削除に失敗しました。");
            }
            Dictionary<string, object> dic = httpService.responseJson(result, "カテゴリ削除");
        }

    }
}
