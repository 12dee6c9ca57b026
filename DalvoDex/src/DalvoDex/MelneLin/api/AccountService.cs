/*
 * Sends account operations to the server as JSON through a shared HttpService and turns some of
 * the replies back into data objects. Each method builds a parameter dictionary, either by hand or
 * through ConvertService, and has createJson wrap it under an operation name. It posts the result
 * to one of three account endpoints and throws if the reply is null or blank. Otherwise the reply
 * goes to responseJson, or to responseObject, with a label. login and cookieLogin convert the
 * reply to an AccountInfo, raise onLogin, and then store the returned cookieInfo on the
 * HttpService, which other objects holding the same instance also see. modify also copies some
 * returned fields into the account held by MelneLinApi.
 */
using System;
using System.Collections.Generic;
using DalvoDex.MelneLin.data;

namespace DalvoDex.MelneLin.api
{
    public class AccountService
    {
        /// <summary>
        /// サービス名
        /// </summary>
        private const String service_name = "account";

        /// <summary>
        /// Handler signature for onLogin; it receives the AccountInfo converted from a successful
        /// login or cookie login reply.
        /// </summary>
        public delegate void MelneLinLoginEvent(AccountInfo accountInfo);

        /// <summary>
        /// TCNoteのログインの成否を受け取るイベントハンドラ
        /// </summary>
        public MelneLinLoginEvent onLogin;

        /// <summary>
        /// アカウント情報をjsonにシリアライズ化するクラス
        /// </summary>
        private JsonService<AccountInfo> jsonAccount;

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
        public AccountService(HttpService httpService)
        {
            jsonAccount = new JsonService<AccountInfo>();

            // Request methods read the httpService property when they run, so replacing it through
            // the setter redirects all later calls.
            this.httpService = httpService;
            
        }

        /// <summary>
        /// Serializes the whole AccountInfo under the operation "accountReserve" and returns
        /// nothing; the reply is only passed to responseJson with the label アカウント登録.
        /// </summary>
        public void accountReserve(AccountInfo accountInfo)
        {
            ConvertService conv = new ConvertService();
            Dictionary<String, Object> jsonObject = conv.convertToJsonObject(accountInfo);
            String serviceStr = httpService.createJson("accountReserve", jsonObject);
            const string URI = "https://notes.example/genapi/account";
            String response = httpService.post(URI, serviceStr);

            // A null, empty or whitespace-only reply, for example "  ", trims to length 0 and
            // throws before any parsing is tried.
            if (response == null || response.Trim().Length == 0)
            {
                throw new Exception("ログインに失敗しました。");
            }

            Dictionary<String, Object> responseObject = httpService.responseJson(response, "アカウント登録");

        }

        /// <summary>
        /// Sends a password login and returns the converted reply; a blank reply throws instead of
        /// returning.
        /// </summary>
        public AccountInfo login(String accountName, String password)
        {
            Dictionary<String, Object> param = new Dictionary<String, Object>();
            // The key is the value of service_name, so the server receives the name under
            // "account", not "accountName"; changing that constant changes the request.
            param.Add(service_name, accountName);
            param.Add("password", password);

            String serviceStr = httpService.createJson("login", param);

            const string URI = "https://notes.example/genapi/account";
            String response = httpService.post(URI, serviceStr);

            if (response == null || response.Trim().Length == 0)
            {
                throw new Exception("ログインに失敗しました。");
            }

            Dictionary<String, Object> responseObject = httpService.responseJson(response, "ログイン");

            ConvertService conv = new ConvertService();
            AccountInfo accountInfo = conv.convertAccountInfo(responseObject);

            // Handlers run before httpService.cookieInfo is replaced, so during the event the
            // HttpService still holds the previous cookie.
            if (onLogin != null)
            {
                onLogin(accountInfo);
            }
            // The new cookieInfo is kept on the shared HttpService and not on this service, so
            // later requests from any service built on that instance use the same object.
            httpService.cookieInfo = accountInfo.cookieInfo;


            return accountInfo;
        }

        /// <summary>
        /// Logs in with saved token credentials instead of a password. The three values are nested
        /// under "cookieInfo" and sent as "loginCookie"; the rest matches login, including the
        /// event and the cookie update.
        /// </summary>
        public AccountInfo cookieLogin(String accountName, String accessToken, String accessTokenSecret)
        {
            Dictionary<String, Object> param = new Dictionary<String, Object>();
            Dictionary<String, Object> cookieInfo = new Dictionary<String, Object>();

            cookieInfo.Add("accountName", accountName);
            cookieInfo.Add("accessToken", accessToken);
            cookieInfo.Add("accessTokenSecret", accessTokenSecret);
            param.Add("cookieInfo", cookieInfo);

            String serviceStr = httpService.createJson("loginCookie", param);

            const string URI = "https://notes.example/genapi/account";
            String response = httpService.post(URI, serviceStr);

            if (response == null || response.Trim().Length == 0)
            {
                throw new Exception("ログインに失敗しました。");
            }

            Dictionary<String, Object> responseObject = httpService.responseJson(response, "ログイン");

            ConvertService conv = new ConvertService();
            AccountInfo accountInfo = conv.convertAccountInfo(responseObject);

            if (onLogin != null)
            {
                onLogin(accountInfo);
            }
            httpService.cookieInfo = accountInfo.cookieInfo;


            return accountInfo;
        }

        /// <summary>
        /// Posts the edited account to a different endpoint from the one login uses, then converts
        /// the reply.
        /// </summary>
        public AccountInfo modify(AccountInfo accountInfo)
        {
            ConvertService conv = new ConvertService();
            Dictionary<String, Object> jsonObject = conv.convertToJsonObject(accountInfo);
            String serviceStr = httpService.createJson("modify", jsonObject);

            const string URI = "https://notes.example/api/account";
            String response = httpService.post(URI, serviceStr);

            if (response == null || response.Trim().Length == 0)
            {
                throw new Exception("ログインに失敗しました。");
            }

            Dictionary<String, Object> responseObject = httpService.responseJson(response, "アカウント登録");

            ConvertService conv2 = new ConvertService();
            AccountInfo modAccountInfo = conv2.convertAccountInfo(responseObject);

            // Copies only the name, mail address, user name and the two dates into the shared
            // account held by MelneLinApi. Other fields there keep their old values, and this
            // service's own accountInfo is left alone.
            AccountInfo accInfo = MelneLinApi.getInstance().accountInfo;
            // Precondition: MelneLinApi.getInstance().accountInfo must already be set, because a
            // null there throws a NullReferenceException at this assignment.
            accInfo.accountName = modAccountInfo.accountName;
            accInfo.mailAddress = modAccountInfo.mailAddress;
            accInfo.userName = modAccountInfo.userName;
            accInfo.changePasswordDate = modAccountInfo.changePasswordDate;
            accInfo.invalidDate = modAccountInfo.invalidDate;


            // The caller gets the object built from the reply, not accInfo, so later changes to
            // one do not show up in the other.
            return modAccountInfo;
        }

        public void end()
        {

            // Called with no parameter dictionary, so the request body carries only the operation
            // name "end" and no account identifier.
            String serviceStr = httpService.createJson("end");

            const string URI = "https://notes.example/api/account";
            String response = httpService.post(URI, serviceStr);

            if (response == null || response.Trim().Length == 0)
            {
                throw new Exception("退会処理に失敗しました。");
            }

            Dictionary<String, Object> responseObject = httpService.responseJson(response, "退会処理");

        }

        /// <summary>
        /// Sends accountId with the boolean premium flag; the flag goes into the dictionary boxed,
        /// as a Boolean value rather than text.
        /// </summary>
        public void premium(String accountId, Boolean premium)
        {
            Dictionary<String, Object> param = new Dictionary<String, Object>();

            param.Add("accountId", accountId);
            param.Add("premium", premium);

            String serviceStr = httpService.createJson("premium", param);

            const string URI = "https://notes.example/api/account";
            String response = httpService.post(URI, serviceStr);

            if (response == null || response.Trim().Length == 0)
            {
                throw new Exception("プレミアム登録に失敗しました。");
            }

            Dictionary<String, Object> responseObject = httpService.responseJson(response, "プレミアム登録");

        }

        /// <summary>
        /// Returns the server's verdict on renaming oldName to newName.
        /// </summary>
        public Boolean nameValidate(String oldName, String newName)
        {
            Dictionary<String, Object> param = new Dictionary<String, Object>();

            param.Add("oldName", oldName);
            param.Add("newName", newName);

            String serviceStr = httpService.createJson("nameValidate", param);

            const string URI = "https://notes.example/genapi/account";
            String response = httpService.post(URI, serviceStr);

            if (response == null || response.Trim().Length == 0)
            {
                throw new Exception("プレミアム登録に失敗しました。");
            }
            // Unboxing fails if the parsed value is not a boxed Boolean (InvalidCastException) or
            // is null (NullReferenceException), so the method returns only true or false from a
            // well-formed reply.
            Boolean result = (Boolean)httpService.responseObject(response, "プレミアム登録");
            return result;
        }

        /// <summary>
        /// Admin request to suspend an account until limitDate.
        /// </summary>
        public void invalidUser(String accountId, DateTime limitDate)
        {
            Dictionary<String, Object> param = new Dictionary<String, Object>();

            param.Add("accountId", accountId);
            // The DateTime is run through ConvertService before being stored, so it is sent in
            // whatever form convertToJsonObject produces, not as a raw DateTime.
            param.Add("limitDate", new ConvertService().convertToJsonObject(limitDate));

            String serviceStr = httpService.createJson("invalidUser", param);

            // invalidUser, forceEnd and search all use this admin endpoint rather than the one
            // used by login and registration.
            const string URI = "https://notes.example/adminapi/account";
            String response = httpService.post(URI, serviceStr);

            if (response == null || response.Trim().Length == 0)
            {
                throw new Exception("プレミアム登録に失敗しました。");
            }

            Dictionary<String, Object> responseObject = httpService.responseJson(response, "プレミアム登録");

        }


        /// <summary>
        /// ユーザーの強制退会処理を行う
        /// </summary>
        /// <param name="accountId">アカウントID</param>
        public void forceEnd(String accountId)
        {
            Dictionary<String, Object> param = new Dictionary<String, Object>();

            // accountId is the only value sent; the server picks the account from it.
            param.Add("accountId", accountId);

            String serviceStr = httpService.createJson("forceEnd", param);

            const string URI = "https://notes.example/adminapi/account";
            String response = httpService.post(URI, serviceStr);

            if (response == null || response.Trim().Length == 0)
            {
                throw new Exception("アカウントの強制退会に失敗しました。");
            }

            Dictionary<String, Object> responseObject = httpService.responseJson(response, "アカウントの強制退会");


        }


        /// <summary>
        /// TCNote内のアカウント検索処理
        /// </summary>
        /// <param name="cond">検索条件</param>
        /// <returns>アカウント検索結果</returns>
        public AccountSearchResult search(AccountSearchCondition cond)
        {
            ConvertService conv = new ConvertService();
            // The search condition is serialized whole, so every field ConvertService maps becomes
            // a filter in the request.
            Dictionary<String, Object> jsonObject = conv.convertToJsonObject(cond);
            String serviceStr = httpService.createJson("search", jsonObject);
            const string URI = "https://notes.example/adminapi/account";
            String response = httpService.post(URI, serviceStr);

            if (response == null || response.Trim().Length == 0)
            {
                throw new Exception("アカウント検索に失敗しました。");
            }

            Dictionary<String, Object> responseObject = httpService.responseJson(response, "アカウント検索");

            ConvertService conv2 = new ConvertService();
            // A second converter instance turns the parsed reply into the result object the method
            // returns.
            AccountSearchResult result = conv2.convertAccountSearchResult(responseObject);

            return result;
        }

    }
}
