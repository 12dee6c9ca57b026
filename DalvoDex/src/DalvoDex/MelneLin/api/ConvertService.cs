/*
 * Converts between the server's parsed JSON, held as Dictionary<string, object> maps and ArrayList
 * arrays, and the data-layer objects for accounts, programs, media, records, reservations, tags,
 * notices, affiliates, NG words and FAQ entries. The convert* readers pull each key with a direct
 * cast and pass nested maps to the matching convert* method, so one call can walk a whole tree: a
 * program brings in its creator, media, records, reservations and tags. The convertToJsonObject
 * overloads work the other way and build request maps for the server. Dates in both directions go
 * through convertJsonDate and convertToJsonObject(DateTime), which share one fixed base instant
 * and use datetime_null as the "no date" marker.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using DalvoDex.MelneLin.data;

namespace DalvoDex.MelneLin.api
{
	/// <summary>
	/// Realive API処理の結果としてサーバから返却されたJSONの変換を行うクラス
	/// </summary>
	class ConvertService
	{

		/// <summary>
		/// データに設定する日付の初期値を参照する変数
		/// <para>JSONに日付がない場合の値として使用し、この値の日付はJSONに変換しない。</para>
		/// </summary>
		public static DateTime datetime_null = DateTime.MinValue;

		#region JSONからアカウント情報を生成
		/// <summary>
		/// JSONレスポンスをAccountInfoに変換
		/// </summary>
		/// <param name="responseJson"></param>
		/// <returns></returns>
		public AccountInfo convertAccountInfo(Dictionary<string, object> responseJson)
		{

			// A null map gives a null account, so callers can pass a nested "createUser" or
			// "account" value straight through without checking it first.
			if (responseJson == null)
			{
				return null;
			}

			AccountInfo ret = new AccountInfo();
			// accountId, accountName and userName are required. A missing key throws
			// KeyNotFoundException, and a non-string value throws InvalidCastException. There is
			// no fallback for either.
			ret.accountId = (string)responseJson["accountId"];
			ret.accountName = (string)responseJson["accountName"];

			// mailAddress and accountType are optional. When the key is absent, the field keeps
			// its default instead of causing an exception.
			if (responseJson.ContainsKey("mailAddress"))
			{
				ret.mailAddress = (string)responseJson["mailAddress"];
			}
			ret.userName = (string)responseJson["userName"];

			if (responseJson.ContainsKey("accountType"))
			{
				ret.accountType = (string)responseJson["accountType"];
			}


			// The key can be present with a null value. Casting null to the map type succeeds, and
			// the inner check then skips cookie creation, so ret.cookieInfo is not set.
			if (responseJson.ContainsKey("cookieInfo"))
			{
				var cookieInfo = (Dictionary<string, object>)responseJson["cookieInfo"];
				if (cookieInfo != null)
				{
					CookieInfo ci = new CookieInfo();
					ret.cookieInfo = ci;
					// Once a cookie map is present, all five of its keys are required. A null
					// expireDate becomes datetime_null through convertJsonDate.
					ci.accountName = (string)cookieInfo["accountName"];
					ci.accessToken = (string)cookieInfo["accessToken"];
					ci.accessTokenSecret = (string)cookieInfo["accessTokenSecret"];
					ci.expireDate = this.convertJsonDate((Dictionary<string, object>)cookieInfo["expireDate"]);
					ci.serviceId = (string)cookieInfo["serviceId"];
				}

			}

			// Only key presence is checked here. A null value still works, because convertJsonDate
			// turns null into datetime_null. The explicit null checks on the next three dates
			// produce the same result by a different route.
			if (responseJson.ContainsKey("createDate"))
			{
				ret.createDate = this.convertJsonDate((Dictionary<string, object>)responseJson["createDate"]);
			}

			if (responseJson.ContainsKey("modifyDate") && responseJson["modifyDate"] != null)
			{
				ret.modifyDate = this.convertJsonDate((Dictionary<string, object>)responseJson["modifyDate"]);
			}

			if (responseJson.ContainsKey("invalidDate") && responseJson["invalidDate"] != null)
			{
				ret.invalidDate = this.convertJsonDate((Dictionary<string, object>)responseJson["invalidDate"]);
			}

			if (responseJson.ContainsKey("changePasswordDate") && responseJson["changePasswordDate"] != null)
			{
				ret.changePasswordDate = this.convertJsonDate((Dictionary<string, object>)responseJson["changePasswordDate"]);
			}
			try
			{
				// Premium is normalised to 0 or 1, and only an exact 1 gives 1. For example, 2
				// gives 0. A missing key or a value that is not a boxed int (a boxed long, for
				// instance) throws inside the try, and the catch also sets 0.
				int _premium = (int)responseJson["premium"];
				if (_premium == 1)
				{
					ret.premium = 1;
				}
				else
				{
					ret.premium = 0;
				}
			}
			catch
			{
				ret.premium = 0;
			}
			return ret;
		}

		/// <summary>
		/// ユーザ検索結果のJSONオブジェクトから、アカウント情報の検索結果を生成する
		/// <para>ユーザ検索を行っているため、パスワードなどなしに情報のみをセットすることに注意してください。</para>
		/// </summary>
		/// <param name="responseJson"></param>
		/// <returns></returns>
		public AccountSearchResult convertAccountSearchResult(Dictionary<string, object> responseJson)
		{
			// Unlike the other readers, this one does not check for a null map. "count" is copied
			// from the JSON and not from the list length, so it can differ from resultList.Count,
			// for example when it is a total across pages.
			AccountSearchResult accountSearchResult = new AccountSearchResult();
			accountSearchResult.count = (int)responseJson["count"];
			ArrayList userList = (ArrayList)responseJson["searchResultList"];

			accountSearchResult.resultList = new List<AccountInfo>();
			// Order is kept. A null element becomes a null entry, because convertAccountInfo
			// returns null for it.
			for (int i = 0; i < userList.Count; i++)
			{
				var userMap = (Dictionary<string, object>)userList[i];
				AccountInfo accountInfo = this.convertAccountInfo(userMap);
				accountSearchResult.resultList.Add(accountInfo);
			}

			return accountSearchResult;
		}
		#endregion

		#region JSONからTomoCa番組情報を生成

		/// <summary>
		/// JSONオブジェクトからRealiveApiInfoオブジェクトを生成する
		/// </summary>
		/// <param name="responseJson"></param>
		/// <returns></returns>
		public List<RealiveApiInfo> convertRealiveApiInfoList(ArrayList responseJson)
		{

			// Each element goes through convertRealiveApiInfo in array order. A null element adds
			// a null item, and the list itself must not be null.
			List<RealiveApiInfo> ret = new List<RealiveApiInfo>();

			for (int i = 0; i < responseJson.Count; i++)
			{
				var realiveApiJson = (Dictionary<string, object>)responseJson[i];
				RealiveApiInfo real = convertRealiveApiInfo(realiveApiJson);

				ret.Add(real);
			}

			return ret;

		}

		/// <summary>
		/// JSONオブジェクトからRealiveApiInfoオブジェクトを生成する
		/// </summary>
		/// <param name="responseJson"></param>
		/// <returns></returns>
		public RealiveApiInfo convertRealiveApiInfo(Dictionary<string, object> responseJson)
		{

			if (responseJson == null)
			{
				return null;
			}

			RealiveApiInfo ret = new RealiveApiInfo();

			// realiveId, realiveName, description, createUser, createDate, startDate, endDate,
			// thumbnailUrl, permission and mediaInfo must all exist as keys. createUser and the
			// dates may hold null, giving a null account or datetime_null.
			ret.realiveId = (string)responseJson["realiveId"];
			ret.realiveName = (string)responseJson["realiveName"];
			ret.description = (string)responseJson["description"];
			ret.createUser = this.convertAccountInfo((Dictionary<string, object>)responseJson["createUser"]);
			ret.createDate = this.convertJsonDate((Dictionary<string, object>)responseJson["createDate"]);
			// The indexer is used here and not ContainsKey. The key must therefore exist even
			// though its value may be null, and a null value leaves modifyDate at its default.
			if (responseJson["modifyDate"] != null)
			{
				ret.modifyDate = this.convertJsonDate((Dictionary<string, object>)responseJson["modifyDate"]);
			}
			ret.startDate = this.convertJsonDate((Dictionary<string, object>)responseJson["startDate"]);
			ret.endDate = this.convertJsonDate((Dictionary<string, object>)responseJson["endDate"]);
			ret.thumbnailUrl = (string)responseJson["thumbnailUrl"];
			// permission must be a boxed int. The media object comes from the "mediaInfo" key,
			// while the matching writer sends it back under "media".
			ret.permission = (int)responseJson["permission"];
			ret.media = this.convertRealiveMediaInfo((Dictionary<string, object>)responseJson["mediaInfo"]);


			// When recordList is null, no list is created here, so ret.recordList is not an empty
			// list in that case. Callers must treat both shapes. The same applies to the
			// reservation and tag lists below.
			if (responseJson["recordList"] != null)
			{
				ArrayList recordList = (ArrayList)responseJson["recordList"];
				ret.recordList = new List<RecordInfo>();
				for (int i = 0; i < recordList.Count; i++)
				{
					RecordInfo record = this.convertRealiveRecordInfo((Dictionary<string, object>)recordList[i]);

					ret.recordList.Add(record);
				}
			}

			if (responseJson["reserveList"] != null)
			{
				ArrayList reserveListJson = (ArrayList)responseJson["reserveList"];
				ret.reserveList = new List<RealiveReserveInfo>();
				for (int i = 0; i < reserveListJson.Count; i++)
				{
					RealiveReserveInfo reserve = this.convertRealiveReserveInfo((Dictionary<string, object>)reserveListJson[i]);
					// Each reservation is linked back to the program being built. This replaces
					// any realiveInfo that convertRealiveReserveInfo parsed from a nested
					// "realiveInfo" map.
					reserve.realiveInfo = ret;
					ret.reserveList.Add(reserve);
				}
			}
			if (responseJson["tagInfoList"] != null)
			{
				// Tags are read from "tagInfoList" into TagInfo objects. The writer, by contrast,
				// sends the separate tagList field as it is.
				ArrayList tagListJson = (ArrayList)responseJson["tagInfoList"];
				ret.tagInfoList = new List<TagInfo>();
				for (int i = 0; i < tagListJson.Count; i++)
				{
					TagInfo tagInfo = this.convertTagInfo((Dictionary<string, object>)tagListJson[i]);
					ret.tagInfoList.Add(tagInfo);
				}
			}

			return ret;
		}

		/// <summary>
		/// RealiveMediaオブジェクトの生成
		/// </summary>
		/// <param name="responseJson"></param>
		/// <returns></returns>
		public RealiveMediaInfo convertRealiveMediaInfo(Dictionary<string, object> responseJson)
		{
			if (responseJson == null)
			{
				return null;
			}
			RealiveMediaInfo ret = new RealiveMediaInfo();


			// mediaId is required. The createUser and createDate keys must exist but may be null,
			// in which case those fields stay at their defaults.
			ret.mediaId = (string)responseJson["mediaId"];

			if (responseJson["createUser"] != null)
			{
				ret.createUser = this.convertAccountInfo((Dictionary<string, object>)responseJson["createUser"]);
			}

			if (responseJson["createDate"] != null)
			{
				ret.createDate = this.convertJsonDate((Dictionary<string, object>)responseJson["createDate"]);
			}

			// The integer code chooses which type-specific keys are read: 0 reads realiveUrl, 1
			// reads board data, 2 reads hashTag and 3 reads channelInfo. Any other code leaves
			// mediaType and every type-specific field unset without throwing.
			// convertToJsonObject(RealiveMediaInfo) writes the same codes back.
			int mediaType = (int)responseJson["mediaType"];

			switch (mediaType)
			{

				case 0: //外部URLメディア
					ret.mediaType = MediaInfoEnum.mediaother;

					ret.realiveUrl = (string)responseJson["realiveUrl"];

					break;
				case 1: //巡回メディア
					ret.mediaType = MediaInfoEnum.media2ch;

					// For code 1, boardInfo, regExp (a boxed bool) and threadName are required.
					ret.boardInfo = this.convertBoardInfo((Dictionary<string, object>)responseJson["boardInfo"]);
					ret.regExp = (bool)responseJson["regExp"];
					ret.threadName = (string)responseJson["threadName"];
					// boardType code 1 maps to net, 2 to sc and 3 to open, and any other code
					// leaves boardType unset. When the key is absent, net is chosen, so a v1
					// record without the key reads the same as code 1.
					if (responseJson.ContainsKey("boardType"))
					{
						switch ((int)responseJson["boardType"])
						{
							case 1://SCに立っているか（net掲示板）
								ret.boardType = BoardType.net;
								break;
							case 2://SC改の掲示板か
								ret.boardType = BoardType.sc;
								break;
							case 3://外さん
								ret.boardType = BoardType.open;
								break;
						}
					}
					else
					{
						//Realive Server v1過去データ用
						ret.boardType = BoardType.net;
					}

					break;

				case 2: //twitterメディア
					ret.mediaType = MediaInfoEnum.mediaTwitter;

					ret.hashTag = (string)responseJson["hashTag"];
					break;

				case 3: //niconicoメディア
					ret.mediaType = MediaInfoEnum.mediaNico;

					// The map goes to convertNicoJkChannelInfo, which renames channelNo to the
					// field no.
					ret.channelInfo = this.convertNicoJkChannelInfo((Dictionary<string, object>)responseJson["channelInfo"]);
					break;

			}

			return ret;
		}

		/// <summary>
		/// 再生情報取得系APIのJSONオブジェクトからRecordInfoオブジェクトを生成する
		/// </summary>
		/// <param name="responseJson"></param>
		/// <returns></returns>
		public RecordInfo convertRealiveRecordInfo(Dictionary<string, object> responseJson)
		{
			if (responseJson == null)
			{
				return null;
			}

			// All four keys are required. createUser and createDate may be null, giving a null
			// account and datetime_null respectively.
			return new RecordInfo(){recordId = (string)responseJson["recordId"],
				                          		createUser = this.convertAccountInfo((Dictionary<string, object>)responseJson["createUser"]),
				                          		createDate = this.convertJsonDate((Dictionary<string, object>)responseJson["createDate"]),
				                          		recordUrl = (string)responseJson["recordUrl"]};
		}

		/// <summary>
		/// 予約情報取得系APIのJSONオブジェクトからRealiveReserveInfoオブジェクトを生成する
		/// </summary>
		/// <param name="responseJson"></param>
		/// <returns></returns>
		public List<RealiveReserveInfo> convertReserveListInfo(ArrayList responseJson)
		{
			// The argument must not be null. Null elements become null items in the list.
			List<RealiveReserveInfo> ret = new List<RealiveReserveInfo>();
			for (int i = 0; i < responseJson.Count; i++)
			{
				var reserveMap = (Dictionary<string, object>)responseJson[i];
				var item = this.convertRealiveReserveInfo(reserveMap);
				ret.Add(item);
			}

			return ret;
		}

		/// <summary>
		/// 予約情報取得系APIのJSONオブジェクトからRealiveReserveInfoオブジェクトを生成する
		/// </summary>
		/// <param name="responseJson"></param>
		/// <returns></returns>
		public RealiveReserveInfo convertRealiveReserveInfo(Dictionary<string, object> responseJson)
		{
			if (responseJson == null)
			{
				return null;
			}

			RealiveReserveInfo empty = new RealiveReserveInfo();


			// The accountInfo key must exist, and a null value leaves accountInfo null. The else
			// branch just states that outcome explicitly.
			var accountInfo_tmp = (Dictionary<string, object>)responseJson["accountInfo"];

			if (accountInfo_tmp != null)
			{
				empty.accountInfo = this.convertAccountInfo(accountInfo_tmp);
			}
			else
			{
				empty.accountInfo = null;
			}

			// createDate is required as a key. A null value gives datetime_null.
			empty.createDate = this.convertJsonDate((Dictionary<string, object>)responseJson["createDate"]);

			// When present, a nested program is parsed fully, including its own reservation list.
			// A program that is reached through convertRealiveApiInfo has this link overwritten by
			// its parent afterwards.
			if (responseJson.ContainsKey("realiveInfo"))
			{
				RealiveApiInfo real = this.convertRealiveApiInfo((Dictionary<string, object>)responseJson["realiveInfo"]);
				empty.realiveInfo = real;
			}
			return empty;
		}

		/// <summary>
		/// タグ情報取得系APIのJSONオブジェクトからTagInfoオブジェクトを生成する
		/// </summary>
		/// <param name="responseJson"></param>
		/// <returns></returns>
		public TagInfo convertTagInfo(Dictionary<string, object> responseJson)
		{
			if (responseJson == null)
			{
				return null;
			}

			// All four keys are required, and tagIndex must be a boxed int. A null "tag" value
			// gives a null TagDef.
			return new TagInfo(){tag = this.convertTagDef((Dictionary<string, object>)responseJson["tag"]),
				                 		realiveId = (string)responseJson["realiveId"],
				                 		tagIndex = (int)responseJson["tagIndex"],
				                 		createDate = this.convertJsonDate((Dictionary<string, object>)responseJson["createDate"])};
		}

		/// <summary>
		/// タグ情報のJSONオブジェクトからTagDefオブジェクトを生成する
		/// </summary>
		/// <param name="responseJson"></param>
		/// <returns></returns>
		public TagDef convertTagDef(Dictionary<string, object> responseJson)
		{
			if (responseJson == null)
			{
				return null;
			}

			// Both keys are required and must be strings.
			return new TagDef(){tagId = (string)responseJson["tagId"],
				                tagName = (string)responseJson["tagName"]};
		}

		/// <summary>
		/// JSONオブジェクトからBoardオブジェクトを生成する
		/// </summary>
		/// <param name="responseJson"></param>
		/// <returns></returns>
		public BoardInfo convertBoardInfo(Dictionary<string, object> responseJson)
		{
			if (responseJson == null)
			{
				return null;
			}

			// boardId must be a boxed int. The writer convertToJsonObject(BoardInfo) sends only
			// boardName and boardUrl, so boardId is one-way.
			return new BoardInfo(){boardId = (int)responseJson["boardId"],
				                 boardName = (string)responseJson["boardName"],
				                boardUrl = (string)responseJson["boardUrl"]};
		}

		/// <summary>
		/// JSONオブジェクトからNicoJkChannelInfoオブジェクトを生成する
		/// </summary>
		/// <param name="responseJson"></param>
		/// <returns></returns>
		public NicoJkChannelInfo convertNicoJkChannelInfo(Dictionary<string, object> responseJson)
		{
			if (responseJson == null)
			{
				return null;
			}

			NicoJkChannelInfo ret = new NicoJkChannelInfo();

			// The JSON key "channelNo" fills the field no. channelType is read here, but the
			// writer does not send it back.
			ret.channelId = (int)responseJson["channelId"];
			ret.channelName = (string)responseJson["channelName"];
			ret.no = (int)responseJson["channelNo"];
			ret.channelType = (int)responseJson["channelType"];
			ret.videoId = (string)responseJson["videoId"];

			// radikoId is optional on read, although the writer always sends it, including when it
			// is null.
			if (responseJson.ContainsKey("radikoId"))
			{
				ret.radikoId = (string)responseJson["radikoId"];
			}
			return ret;
		}

		/// <summary>
		/// JSONオブジェクトから、RealiveApiInfoオブジェクトのリストを生成する
		/// </summary>
		/// <param name="responseJson"></param>
		/// <returns></returns>
		public RealiveSearchResult convertRealiveSearchResult(Dictionary<string, object> responseJson)
		{
			if (responseJson == null)
			{
				return null;
			}
			// This method does not create resultList. It only appends to it, so a new
			// RealiveSearchResult must already have a non-null list.
			RealiveSearchResult ret = new RealiveSearchResult();

			// count is the server's value and is not recomputed from searchResultList, which must
			// be present and non-null.
			ret.count = (int)responseJson["count"];

			ArrayList realiveList = (ArrayList)responseJson["searchResultList"];

			for (int i = 0; i < realiveList.Count; i++)
			{
				var realiveMap = (Dictionary<string, object>)realiveList[i];
				RealiveApiInfo realiveInfo = this.convertRealiveApiInfo(realiveMap);

				ret.resultList.Add(realiveInfo);
			}

			return ret;

		}
		#endregion

		#region JSONからインフォメーション情報を生成

		/// <summary>
		/// インフォメーション情報に変換
		/// </summary>
		/// <param name="responseJson"></param>
		/// <returns></returns>
		public InformationInfo convertInformationInfo(Dictionary<string, object> responseJson)
		{

			if (responseJson == null)
			{
				return null;
			}

			// All five keys must exist. Null dates become datetime_null, so a notice that was
			// never modified has modifyDate equal to datetime_null.
			return new InformationInfo(){informationId = (string)responseJson["informationId"],
				                     title = (string)responseJson["title"],
				                     information = (string)responseJson["information"],
				                     createDate = this.convertJsonDate((Dictionary<string, object>)responseJson["createDate"]),
				                     modifyDate = this.convertJsonDate((Dictionary<string, object>)responseJson["modifyDate"])};
		}

		/// <summary>
		/// ユーザー情報に変換
		/// </summary>
		/// <param name="responseJson"></param>
		/// <returns></returns>
		public UserInformation convertUserInformation(Dictionary<string, object> responseJson)
		{

			if (responseJson == null)
			{
				return null;
			}

			UserInformation userInfo = new UserInformation();
			// informationId, infoType, title, information, createDate and modifyDate are required.
			// account and userQuestion are optional and may be null.
			userInfo.informationId = (string)responseJson["informationId"];
			userInfo.infoType = (int)responseJson["infoType"];
			if (responseJson.ContainsKey("account") && responseJson["account"] != null)
			{
				userInfo.account = this.convertAccountInfo((Dictionary<string, object>)responseJson["account"]);
			}
			if (responseJson.ContainsKey("userQuestion") && responseJson["userQuestion"] != null)
			{
				// A linked user question is parsed fully, including its own account if it has one.
				userInfo.userQuestion = this.convertUserQuestionInfo((Dictionary<string, object>)responseJson["userQuestion"]);
			}
			userInfo.title = (string)responseJson["title"];
			userInfo.information = (string)responseJson["information"];
			userInfo.createDate = this.convertJsonDate((Dictionary<string, object>)responseJson["createDate"]);
			userInfo.modifyDate = this.convertJsonDate((Dictionary<string, object>)responseJson["modifyDate"]);

			return userInfo;
		}

		/// <summary>
		/// ユーザー質問情報に変換
		/// </summary>
		/// <param name="responseJson"></param>
		/// <returns></returns>
		public UserQuestionInfo convertUserQuestionInfo(Dictionary<string, object> responseJson)
		{

			if (responseJson == null)
			{
				return null;
			}

			UserQuestionInfo userQuestionInfo = new UserQuestionInfo();
			userQuestionInfo.userQuestionId = (string)responseJson["userQuestionId"];
			userQuestionInfo.title = (string)responseJson["title"];
			userQuestionInfo.contents = (string)responseJson["contents"];
			if (responseJson.ContainsKey("account") && responseJson["account"] != null)
			{
				userQuestionInfo.account = this.convertAccountInfo((Dictionary<string, object>)responseJson["account"]);
			}
			// status must be a boxed int. Unlike the other dates here, createDate is required as a
			// key.
			userQuestionInfo.status = (int)responseJson["status"];
			userQuestionInfo.createDate = this.convertJsonDate((Dictionary<string, object>)responseJson["createDate"]);


			return userQuestionInfo;
		}
		/// <summary>
		/// インフォメーション一覧情報に変換
		/// </summary>
		/// <param name="responseJson"></param>
		/// <returns></returns>
		public InformationResultInfo convertInformationResultInfo(Dictionary<string, object> responseJson)
		{

			if (responseJson == null)
			{
				return null;
			}

			InformationResultInfo informationResultInfo = new InformationResultInfo();
			// Both list keys must exist, because the indexer is used, but their values may be
			// null. In that case the result holds an empty list, never null. This differs from
			// convertRealiveApiInfo, which leaves lists unset.
			ArrayList infoList = (ArrayList)responseJson["informationList"];
			List<InformationInfo> _infoList = new List<InformationInfo>();

			// The ternary works the same as the && form in the loop below: a null list ends the
			// loop before Count is read.
			for (int i = 0; (infoList != null ? i < infoList.Count : false); i++)
			{
				var infoMap = (Dictionary<string, object>)infoList[i];
				InformationInfo information = this.convertInformationInfo(infoMap);
				_infoList.Add(information);
			}

			informationResultInfo.informationList = _infoList;

			ArrayList userInfoList = (ArrayList)responseJson["userInformationList"];
			informationResultInfo.userInformationList = new List<UserInformation>();

			for (int i = 0; userInfoList != null && i < userInfoList.Count; i++)
			{
				var userInfoMap = (Dictionary<string, object>)userInfoList[i];
				UserInformation userInformation = this.convertUserInformation(userInfoMap);
				informationResultInfo.userInformationList.Add(userInformation);
			}

			return informationResultInfo;
		}
		#endregion

		#region JSONからアフィリエイト情報を生成
		/// <summary>
		/// アフィリエイト検索結果を取得
		/// </summary>
		/// <param name="responseJson"></param>
		/// <returns></returns>
		public AffiliateSearchResult convertAffiliateSearchResult(Dictionary<string, object> responseJson)
		{
			if (responseJson == null)
			{
				return null;
			}

			AffiliateSearchResult affiliateSearchResult = new AffiliateSearchResult();
			// count, resultList and the entries are required here. Entries are appended to the
			// resultList that AffiliateSearchResult already holds, because this method does not
			// create one.
			affiliateSearchResult.count = (int)responseJson["count"];
			ArrayList affiliateList = (ArrayList)responseJson["resultList"];

			for (int i = 0; i < affiliateList.Count; i++)
			{
				var affiliateMap = (Dictionary<string, object>)affiliateList[i];
				AffiliateInfo affiliateInfo = this.convertAffiliateInfo(affiliateMap);
				affiliateSearchResult.resultList.Add(affiliateInfo);
			}

			return affiliateSearchResult;
		}

		/// <summary>
		/// アフィリエイト情報を取得
		/// </summary>
		/// <param name="responseJson"></param>
		/// <returns></returns>
		public AffiliateInfo convertAffiliateInfo(Dictionary<string, object> responseJson)
		{
			if (responseJson == null)
			{
				return null;
			}

			AffiliateInfo affiliateInfo = new AffiliateInfo();
			// affiliateId and the four dates are optional. contents, description, height, width,
			// imageUrl, title and url are required, and height and width must be boxed ints.
			if (responseJson.ContainsKey("affiliateId") == true)
			{
				affiliateInfo.affiliateId = (string)responseJson["affiliateId"];
			}
			affiliateInfo.contents = (string)responseJson["contents"];
			if (responseJson.ContainsKey("createDate") == true)
			{
				affiliateInfo.createDate = this.convertJsonDate((Dictionary<string, object>)responseJson["createDate"]);
			}
			affiliateInfo.description = (string)responseJson["description"];
			affiliateInfo.height = (int)responseJson["height"];
			affiliateInfo.width = (int)responseJson["width"];
			affiliateInfo.imageUrl = (string)responseJson["imageUrl"];
			if (responseJson.ContainsKey("limitDate") == true)
			{
				affiliateInfo.limitDate = this.convertJsonDate((Dictionary<string, object>)responseJson["limitDate"]);
			}
			if (responseJson.ContainsKey("modifyDate") == true)
			{
				affiliateInfo.modifyDate = this.convertJsonDate((Dictionary<string, object>)responseJson["modifyDate"]);
			}
			if (responseJson.ContainsKey("releaseDate") == true)
			{
				affiliateInfo.releaseDate = this.convertJsonDate((Dictionary<string, object>)responseJson["releaseDate"]);
			}
			affiliateInfo.title = (string)responseJson["title"];
			affiliateInfo.url = (string)responseJson["url"];
			return affiliateInfo;
		}

		/// <summary>
		/// インフォメーション一覧情報に変換
		/// </summary>
		/// <param name="responseJson"></param>
		/// <returns></returns>
		public List<InformationInfo> convertInformationList(ArrayList responseJson)
		{
			// A null array gives an empty list, never null.
			List<InformationInfo> infoList = new List<InformationInfo>();

			for(int i = 0; responseJson != null && i < responseJson.Count; i++){
				var infoMap = (Dictionary<string, object>)responseJson[i];
				InformationInfo information = this.convertInformationInfo(infoMap);
				infoList.Add(information);
			}

			return infoList;
		}

		#endregion

		#region JSONからNGワード情報に変換
		/// <summary>
		/// NGワードに変換
		/// </summary>
		/// <param name="responseJson"></param>
		/// <returns></returns>
		public MelneLinNGInfo convertNGInfo(Dictionary<string, object> responseJson)
		{
			if (responseJson == null)
			{
				return null;
			}

			MelneLinNGInfo ngInfo = new MelneLinNGInfo();
			// ngWord is required, while createDate is optional.
			ngInfo.ngWord = (string)responseJson["ngWord"];
			if (responseJson.ContainsKey("createDate"))
			{
				ngInfo.createDate = this.convertJsonDate((Dictionary<string, object>)responseJson["createDate"]);
			}
			return ngInfo;
		}
		/// <summary>
		/// NGワード一覧情報に変換
		/// </summary>
		/// <param name="responseJson"></param>
		/// <returns></returns>
		public List<MelneLinNGInfo> convertNGInfoList(ArrayList responseJson)
		{
			// A null array gives an empty list, and null elements become null entries.
			List<MelneLinNGInfo> ngList = new List<MelneLinNGInfo>();

			for (int i = 0; responseJson != null && i < responseJson.Count; i++)
			{
				var ngMap = (Dictionary<string, object>)responseJson[i];
				MelneLinNGInfo ngInfo = this.convertNGInfo(ngMap);
				ngList.Add(ngInfo);
			}

			return ngList;
		}
		#endregion
		#region JSONからよくある質問情報を生成
		/// <summary>
		/// よくある質問情報に変換
		/// </summary>
		/// <param name="responseJson"></param>
		/// <returns></returns>
		public QuestionInfo convertQuestionInfo(Dictionary<string, object> responseJson)
		{
			if (responseJson == null)
			{
				return null;
			}

			QuestionInfo questionInfo = new QuestionInfo();
			// questionId, title, question, answer and orderCode are required, and orderCode must
			// be a boxed int. category and both dates are optional.
			questionInfo.questionId = (string)responseJson["questionId"];
			questionInfo.title = (string)responseJson["title"];
			questionInfo.question = (string)responseJson["question"];
			questionInfo.answer = (string)responseJson["answer"];
			questionInfo.orderCode = (int)responseJson["orderCode"];
			if (responseJson.ContainsKey("category") == true)
			{
				// A nested category is parsed with its own questionList, if it has one. Each of
				// those questions then points back to that nested category object.
				questionInfo.category = convertQuestionCategoryInfo((Dictionary<string, object>)responseJson["category"]);
			}
			if (responseJson.ContainsKey("createDate") == true)
			{
				questionInfo.createDate = this.convertJsonDate((Dictionary<string, object>)responseJson["createDate"]);
			}
			if (responseJson.ContainsKey("modifyDate") == true)
			{
				questionInfo.modifyDate = this.convertJsonDate((Dictionary<string, object>)responseJson["modifyDate"]);
			}

			return questionInfo;
		}
		/// <summary>
		/// よくある質問カテゴリ情報に変換
		/// </summary>
		/// <param name="responseJson"></param>
		/// <returns></returns>
		public QuestionCategoryInfo convertQuestionCategoryInfo(Dictionary<string, object> responseJson)
		{
			if (responseJson == null)
			{
				return null;
			}

			QuestionCategoryInfo categoryInfo = new QuestionCategoryInfo();
			categoryInfo.categoryId = (string)responseJson["categoryId"];
			categoryInfo.categoryName = (string)responseJson["categoryName"];
			// categoryId, categoryName and orderCode are required. questionList, createDate and
			// modifyDate are optional.
			categoryInfo.orderCode = (int)responseJson["orderCode"];

			if (responseJson.ContainsKey("questionList") == true)
			{
				ArrayList questionList = (ArrayList)responseJson["questionList"];
				categoryInfo.questionList = new List<QuestionInfo>();
				for (int i = 0; i < questionList.Count; i++)
				{
					var questionMap = (Dictionary<string, object>)questionList[i];
					QuestionInfo question = this.convertQuestionInfo(questionMap);
					categoryInfo.questionList.Add(question);
					// After conversion, the back-link is set to this category. It replaces any
					// category the question map carried, so every question in the list shares this
					// one object.
					question.category = categoryInfo;
				}
			}
			if (responseJson.ContainsKey("createDate") == true)
			{
				categoryInfo.createDate = this.convertJsonDate((Dictionary<string, object>)responseJson["createDate"]);
			}
			if (responseJson.ContainsKey("modifyDate") == true)
			{
				categoryInfo.modifyDate = this.convertJsonDate((Dictionary<string, object>)responseJson["modifyDate"]);
			}

			return categoryInfo;
		}

		/// <summary>
		/// よくある質問カテゴリ情報に変換
		/// </summary>
		/// <param name="responseJson"></param>
		/// <returns></returns>
		public List<QuestionCategoryInfo> convertQuestionCategoryList(ArrayList responseJson)
		{
			// A null array gives an empty list. Each category in it brings its own questions,
			// linked back to it.
			List<QuestionCategoryInfo> categoryList = new List<QuestionCategoryInfo>();

			for (int i = 0; responseJson != null && i < responseJson.Count; i++)
			{
				var categoryMap = (Dictionary<string, object>)responseJson[i];
				QuestionCategoryInfo categoryInfo = this.convertQuestionCategoryInfo(categoryMap);
				categoryList.Add(categoryInfo);
			}

			return categoryList;
		}
		#endregion
		#region JSONオブジェクト化
		/// <summary>
		/// アカウント情報をJSONオブジェクトに変換
		/// </summary>
		/// <param name="accountInfo"></param>
		/// <returns></returns>
		public Dictionary<string, object> convertToJsonObject(AccountInfo accountInfo)
		{
			// The account fields are nested under "accountInfo". Callers that embed an account,
			// such as the program, media and record writers, unwrap it by that key. accountId is
			// left out when null, but password, mailAddress, userName and premium are always sent,
			// even when null.
			Dictionary<string, object> ret = new Dictionary<string, object>();
			Dictionary<string, object> accountMap = new Dictionary<string, object>();
			if (accountInfo.accountId != null)//指定されていなければ送らない
			{
				accountMap.Add("accountId", accountInfo.accountId);
			}
			accountMap.Add("accountName", accountInfo.accountName);
			accountMap.Add("password", accountInfo.password);
			accountMap.Add("mailAddress", accountInfo.mailAddress);
			accountMap.Add("userName", accountInfo.userName);
			accountMap.Add("premium", accountInfo.premium);

			ret.Add("accountInfo", accountMap);
			return ret;
		}

		/// <summary>
		/// ユーザ検索条件を、JSONオブジェクトに変換
		/// </summary>
		/// <param name="cond">ユーザ検索条件</param>
		/// <returns>変換後のJSON形式のオブジェクト</returns>
		public Dictionary<string, object> convertToJsonObject(AccountSearchCondition cond)
		{

			Dictionary<string, object> ret = new Dictionary<string, object>();

			// offset and count are always sent. keyword and domain are always present as keys: an
			// empty or null string becomes an explicit null value, and the key is not dropped.
			ret.Add("offset", cond.offset);
			ret.Add("count", cond.count);

			// keyword
			if (cond.keyword != null && cond.keyword.Length > 0)
			{
				ret.Add("keyword", cond.keyword);
			}
			else
			{
				ret.Add("keyword", null);
			}

			// domain
			if (cond.domain != null && cond.domain.Length > 0)
			{
				ret.Add("domain", cond.domain);
			}
			else
			{
				ret.Add("domain", null);
			}

			// createDate
			if (cond.createDate == datetime_null)
			{
				ret.Add("createDate", null);
			}
			else
			{
				ret.Add("createDate", this.convertToJsonObject(cond.createDate));
			}
			return ret;
		}
		/// <summary>
		/// Tomo番組情報を、JSON形式に変換
		/// </summary>
		/// <param name="realiveApiInfo"></param>
		/// <returns></returns>
		public Dictionary<string, object> convertToJsonObject(RealiveApiInfo realiveApiInfo)
		{
			// The program's fields are wrapped under "realiveInfo", which
			// convertToJsonObject(RecordInfo) unwraps when it embeds a program.
			Dictionary<string, object> ret = new Dictionary<string, object>();
			Dictionary<string, object> realiveInfoMap = new Dictionary<string, object>();
			ret.Add("realiveInfo", realiveInfoMap);

			if (realiveApiInfo.realiveId != null)
			{
				realiveInfoMap.Add("realiveId", realiveApiInfo.realiveId);
			}

			realiveInfoMap.Add("realiveName", realiveApiInfo.realiveName);

			if (realiveApiInfo.createUser != null)
			{
				// Users are converted by the account writer and then taken out of its
				// "accountInfo" wrapper, so the program map holds the bare account fields.
				var createUser = this.convertToJsonObject(realiveApiInfo.createUser);
				realiveInfoMap.Add("createUser", (Dictionary<string, object>)createUser["accountInfo"]);
			}

			if (realiveApiInfo.lastEditorUser != null)
			{
				var editUser = this.convertToJsonObject(realiveApiInfo.lastEditorUser);
				realiveInfoMap.Add("lastEditorUser", (Dictionary<string, object>)editUser["accountInfo"]);
			}
			realiveInfoMap.Add("description", realiveApiInfo.description);
			realiveInfoMap.Add("thumbnailId", realiveApiInfo.thumbnailId);

			// These keys are always present. A datetime_null date is written as a null value,
			// because the date writer returns null for the marker.
			realiveInfoMap.Add("startDate", this.convertToJsonObject(realiveApiInfo.startDate));
			realiveInfoMap.Add("endDate", this.convertToJsonObject(realiveApiInfo.endDate));

			realiveInfoMap.Add("permission", realiveApiInfo.permission);

			// media is written under "media", while the reader takes it from "mediaInfo". The
			// media writer dereferences its argument, so media must not be null.
			realiveInfoMap.Add("media", convertToJsonObject(realiveApiInfo.media));

			// tagList is sent as it is, without conversion. It is a different field from the
			// tagInfoList that the reader fills.
			realiveInfoMap.Add("tagList", realiveApiInfo.tagList);

			return ret;
		}

		/// <summary>
		/// RealiveMediaInfoを、JSON形式に変換
		/// </summary>
		/// <returns></returns>
		public Dictionary<string, object> convertToJsonObject(RealiveMediaInfo mediaInfo)
		{
			// The map is not wrapped, unlike the account and program writers, and it is nested
			// directly under the program's "media" key.
			Dictionary<string, object> ret = new Dictionary<string, object>();

			if (mediaInfo.mediaId != null)
			{
				ret.Add("mediaId", mediaInfo.mediaId);
			}

			if (mediaInfo.createUser != null)
			{
				var createUser = this.convertToJsonObject(mediaInfo.createUser);
				ret.Add("createUser", (Dictionary<string, object>)createUser["accountInfo"]);
			}

			if (mediaInfo.lastEditor != null)
			{
				var editUser = this.convertToJsonObject(mediaInfo.lastEditor);
				ret.Add("lastEditor", (Dictionary<string, object>)editUser["accountInfo"]);
			}

			// The codes match those in convertRealiveMediaInfo: mediaother 0, media2ch 1,
			// mediaTwitter 2, mediaNico 3. Any other value writes no mediaType key and no
			// type-specific keys.
			switch (mediaInfo.mediaType)
			{
				case MediaInfoEnum.mediaother://外部URLメディア
					ret.Add("mediaType", 0);
					ret.Add("realiveUrl", mediaInfo.realiveUrl);
					break;
				case MediaInfoEnum.media2ch://巡回メディアメディア
					ret.Add("mediaType", 1);

					// net is written as 1, sc as 2 and open as 3. Any other value writes no
					// boardType key, and a reader would then choose net for that record.
					switch (mediaInfo.boardType)
					{
						case BoardType.net:
							ret.Add("boardType", 1);
							break;
						case BoardType.sc:
							ret.Add("boardType", 2);
							break;
						case BoardType.open:
							ret.Add("boardType", 3);
							break;
					}

					// boardInfo must not be null here, because its writer dereferences it. Only
					// boardName and boardUrl are sent.
					ret.Add("boardInfo", this.convertToJsonObject(mediaInfo.boardInfo));
					ret.Add("threadName", mediaInfo.threadName);
					ret.Add("regExp", mediaInfo.regExp);
					break;

				case MediaInfoEnum.mediaTwitter: //twitterメディア
					ret.Add("mediaType", 2);
					ret.Add("hashTag", mediaInfo.hashTag);
					break;

				case MediaInfoEnum.mediaNico://niconicoメディア
					ret.Add("mediaType", 3);
					// channelInfo must not be null, because the channel writer dereferences it.
					ret.Add("channelInfo", this.convertToJsonObject(mediaInfo.channelInfo));

					break;
			}

			return ret;
		}

		/// <summary>
		/// 掲示板情報をJSONオブジェクトに変換
		/// </summary>
		public Dictionary<string, object> convertToJsonObject(BoardInfo boardInfo)
		{
			// The collection initializer calls Add, so the keys are fixed and appear once. A null
			// boardInfo throws NullReferenceException.
			var ret = new Dictionary<string, object>()
				{
					{ "boardName", boardInfo.boardName }, 
					{ "boardUrl", boardInfo.boardUrl }
					                     };

			return ret;
		}

		/// <summary>
		/// JSONオブジェクトに変換
		/// </summary>
		public Dictionary<string, object> convertToJsonObject(NicoJkChannelInfo channelInfo)
		{
			// The field no goes out as "channelNo", matching the reader. channelType is not
			// included.
			var ret = new Dictionary<string, object>()
				{
					{ "channelId", channelInfo.channelId }, 
					{ "channelName", channelInfo.channelName },
					{ "channelNo", channelInfo.no },
					{ "videoId", channelInfo.videoId },
					{ "radikoId", channelInfo.radikoId }
				};

			return ret;
		}


		/// <summary>
		/// Realive検索条件を、JSONオブジェクトに変換
		/// </summary>
		/// <returns></returns>
		public Dictionary<string, object> convertToJsonObject(RealiveSearchCondition cond)
		{

			Dictionary<string, object> ret = new Dictionary<string, object>();

			// keyword is always added first, so the tag branch must overwrite it with the indexer.
			// A second Add on the same key would throw ArgumentException.
			ret.Add("offset", cond.offset);
			ret.Add("count", cond.count);
			ret.Add("keyword", cond.keyword);

			//キーワードはタグまたは名前どちらかによるため、施行できるように上書きするようにする 
			if (cond.keyword != null)
			{
				ret.Add("keywordType", 0);
			}
			else if (cond.tag != null)
			{
				ret["keyword"] = cond.tag;
				ret.Add("keywordType", 1);
			}

			// A date equal to datetime_null is sent as an explicit null, so startDate and endDate
			// are always present as keys.
			if (cond.startDate != datetime_null)
			{
				ret.Add("startDate", this.convertToJsonObject(cond.startDate));
			}
			else
			{
				ret.Add("startDate", null);
			}

			if (cond.endDate != datetime_null)
			{
				ret.Add("endDate", this.convertToJsonObject(cond.endDate));
			}
			else
			{
				ret.Add("endDate", null);
			}


			// The three status flags are sent as they are, without any check on their combination.
			ret.Add("beforeStatus", cond.beforeStatus);
			ret.Add("runStatus", cond.runStatus);
			ret.Add("endStatus", cond.endStatus);

			return ret;
		}


		/// <summary>
		/// Tomo再生情報を、JSON形式に変換
		/// </summary>
		/// <param name="recordInfo"></param>
		/// <returns></returns>
		public Dictionary<string, object> convertToJsonObject(RecordInfo recordInfo)
		{
			// The record fields are wrapped under "recordInfo". Only recordId (when not null) and
			// the nested program are sent.
			Dictionary<string, object> ret = new Dictionary<string, object>();
			Dictionary<string, object> recordInfoMap = new Dictionary<string, object>();

			ret.Add("recordInfo", recordInfoMap);

			if (recordInfo.recordId != null)
			{
				recordInfoMap.Add("recordId", recordInfo.recordId);
			}

			if (recordInfo.realive != null)
			{
				// The embedded program is taken out of its "realiveInfo" wrapper, so "realive"
				// holds the bare program fields, including its media and users.
				var realiveMap = this.convertToJsonObject(recordInfo.realive);
				recordInfoMap.Add("realive", realiveMap["realiveInfo"]);
			}

			return ret;
		}

		/// <summary>
		/// インフォメーション情報をJSON形式に変換
		/// </summary>
		/// <param name="information"></param>
		/// <returns></returns>
		public Dictionary<string, object> convertToJsonObject(InformationInfo information)
		{
			// The map is not wrapped. informationId is left out when null, while title and
			// information are always sent.
			Dictionary<string, object> ret = new Dictionary<string, object>();

			if (information.informationId != null)
			{
				ret.Add("informationId", information.informationId);
			}

			ret.Add("title", information.title);
			ret.Add("information", information.information);

			return ret;
		}

		/// <summary>
		/// アフィリエイト検索条件を、JSONオブジェクトに変換
		/// </summary>
		/// <param name="condition"></param>
		/// <returns></returns>
		public Dictionary<string, object> convertToJsonObject(AffiliateSearchCondition condition)
		{
			// All five keys are always sent, including keyword when it is null.
			var ret = new Dictionary<string, object>()
				{
					{ "offset", condition.offset }, 
					{ "count", condition.count }, 
					{ "keyword", condition.keyword },
					{ "width", condition.width }, 
					{ "height", condition.height }
				};

			return ret;
		}

		/// <summary>
		/// アフィリエイト情報をJSON形式に変換
		/// </summary>
		/// <returns></returns>
		public Dictionary<string, object> convertToJsonObject(AffiliateInfo affiliateInfo)
		{
			// The affiliate fields are wrapped under "affiliateInfo". A date equal to
			// datetime_null is left out as a key here, whereas the search-condition writers send
			// it as null.
			Dictionary<string, object> ret = new Dictionary<string, object>();
			Dictionary<string, object> map = new Dictionary<string, object>();

			ret.Add("affiliateInfo", map);

			if (affiliateInfo.affiliateId != null)
			{
				map.Add("affiliateId", affiliateInfo.affiliateId);
			}
			map.Add("contents", affiliateInfo.contents);

			if (affiliateInfo.createDate != datetime_null)
			{
				map.Add("createDate", this.convertToJsonObject(affiliateInfo.createDate));
			}
			map.Add("description", affiliateInfo.description);
			map.Add("width", affiliateInfo.width);
			map.Add("height", affiliateInfo.height);
			map.Add("title", affiliateInfo.title);
			map.Add("url", affiliateInfo.url);
			map.Add("imageUrl", affiliateInfo.imageUrl);

			if (affiliateInfo.limitDate != datetime_null)
			{
				map.Add("limitDate", this.convertToJsonObject(affiliateInfo.limitDate));
			}
			if (affiliateInfo.releaseDate != datetime_null)
			{
				map.Add("releaseDate", this.convertToJsonObject(affiliateInfo.releaseDate));
			}
			if (affiliateInfo.modifyDate != datetime_null)
			{
				map.Add("modifyDate", this.convertToJsonObject(affiliateInfo.modifyDate));
			}

			return ret;
		}

		/// <summary>
		/// よくある質問カテゴリ情報をJSON形式に変換
		/// </summary>
		/// <returns></returns>
		public Dictionary<string, object> convertToJsonObject(QuestionCategoryInfo categoryInfo)
		{
			// questionList is never written, which keeps the category map finite even though its
			// questions point back to it.
			Dictionary<string, object> ret = new Dictionary<string, object>();

			if (categoryInfo.categoryId != null)
			{
				ret.Add("categoryId", categoryInfo.categoryId);
			}
			ret.Add("categoryName", categoryInfo.categoryName);
			ret.Add("orderCode", categoryInfo.orderCode);
			if (categoryInfo.createDate != datetime_null)
			{
				ret.Add("createDate", this.convertToJsonObject(categoryInfo.createDate));
			}
			if (categoryInfo.modifyDate != datetime_null)
			{
				ret.Add("modifyDate", this.convertToJsonObject(categoryInfo.modifyDate));
			}

			return ret;
		}
		/// <summary>
		/// よくある質問情報をJSON形式に変換
		/// </summary>
		/// <returns></returns>
		public Dictionary<string, object> convertToJsonObject(QuestionInfo questionInfo)
		{
			// questionId and the dates are optional. title, question, answer and orderCode are
			// always sent.
			Dictionary<string, object> ret = new Dictionary<string, object>();

			if (questionInfo.questionId != null)
			{
				ret.Add("questionId", questionInfo.questionId);
			}
			ret.Add("title", questionInfo.title);
			ret.Add("question", questionInfo.question);
			ret.Add("answer", questionInfo.answer);
			ret.Add("orderCode", questionInfo.orderCode);
			if (questionInfo.category != null)
			{
				// The nested category is written without its questionList. The
				// question-to-category-to-questions back-links therefore cannot loop.
				Dictionary<string, object> categoryMap = convertToJsonObject(questionInfo.category);
				ret.Add("category", categoryMap);
			}
			if (questionInfo.createDate != datetime_null)
			{
				ret.Add("createDate", this.convertToJsonObject(questionInfo.createDate));
			}
			if (questionInfo.modifyDate != datetime_null)
			{
				ret.Add("modifyDate", this.convertToJsonObject(questionInfo.modifyDate));
			}

			return ret;
		}


		/// <summary>
		/// 日付をJSONオブジェクトに変換する
		/// </summary>
		public Dictionary<string, object> convertToJsonObject(DateTime dt)
		{
			Dictionary<string, object> ret = new Dictionary<string, object>();

			//初期値ならnullを返す
			if (dt == datetime_null)
			{
				return null;
			}

			// The base must stay identical to the one in convertJsonDate for round trips to hold.
			// The subtraction ignores DateTime.Kind, so dt is treated as being on the same clock
			// as the base.
			DateTime baseDt = new System.DateTime(1970, 1, 1, 9, 0, 0);
			TimeSpan ts = dt - baseDt;
			// The cast truncates fractional milliseconds, and dates before the base give negative
			// values. For example, base plus 2.0007 seconds becomes {"time":2000}.
			long diff = (long)ts.TotalMilliseconds;
			ret.Add("time", diff);

			return ret;
		}
		#endregion

		#region JSONから日付を生成
		/// <summary>
		/// JSONオブジェクトのDictionaryからDateオブジェクトを生成する
		/// </summary>
		/// <param name="dateJson"></param>
		/// <returns></returns>
		public DateTime convertJsonDate(Dictionary<string, object> dateJson)
		{
			// A null map yields the marker, so a missing date on read later compares equal to
			// datetime_null on write.
			if (dateJson == null)
			{
				//nullの場合、初期値を返す
				return datetime_null;
			}

			// "time" must be present and boxed as a long. A boxed int or double throws
			// InvalidCastException.
			long time = (long)dateJson["time"];

			DateTime dt = new System.DateTime(1970, 1, 1, 9, 0, 0);
			// The result is milliseconds added to the fixed base, the inverse of
			// convertToJsonObject(DateTime). For example, {"time":2000} reads back as base plus 2
			// seconds and writes out as 2000 again.
			dt = dt.AddMilliseconds(time);

			return dt;
		}

		#endregion

	}

}
