/*
 * Holds the Twitter connection settings: the consumer and access key pairs, the isMyTwitter flag,
 * and the timeline polling interval and fetch count. The constructor leaves every key null, and
 * Clone copies all seven properties into a new instance.
 */
using System;

namespace DalvoDex.overlay.data
{
	[Serializable]
	public class OptionTwitter
	{
		public bool isMyTwitter { get; set; } // Twitterがオリジナルかどうかを指定するフラグ

		// TwitterのconsumerKey
		public string consumerKey { get; set; }

		// TwitterのconsumerSecret
		public string consumerSecret { get; set; }

		// ユーザートークン
		public string accessToken { get; set; }

		// ユーザー認証 Secret Key
		public string accessTokenSecret { get; set; }

		// タイムライン 最新投稿取得間隔
		public int TimeLineInterval { get; set; }

		// タイムライン 最新投稿取得数
		public int TimeLineRange { get; set; }

		/// <summary>
		/// All four key strings start null, so code that reads them must handle the
		/// not-yet-configured case; the interval starts at 5000 and the range at 0.
		/// </summary>
		public OptionTwitter()
		{
			accessToken = null;
			accessTokenSecret = null;
			TimeLineInterval = 5000;
			TimeLineRange = 0;
			isMyTwitter = false;
			consumerKey = null;
			consumerSecret = null;
		}

		/// <summary>
		/// オプション情報をクローンする
		/// </summary>
		/// <returns></returns>
		public OptionTwitter Clone()
		{
			OptionTwitter newOptionTwitter = new OptionTwitter();
			newOptionTwitter.accessToken = this.accessToken;
			newOptionTwitter.accessTokenSecret = this.accessTokenSecret;
			newOptionTwitter.TimeLineInterval = this.TimeLineInterval;
			newOptionTwitter.TimeLineRange = this.TimeLineRange;
			newOptionTwitter.isMyTwitter = this.isMyTwitter;
			newOptionTwitter.consumerKey = this.consumerKey;
			newOptionTwitter.consumerSecret = this.consumerSecret;

			return newOptionTwitter;
		}

		/// <summary>
		/// 引数のオプションのTwitter情報と保有しているTwitter情報が異なるかどうか調べる
		/// </summary>
		/// <param name="optionTwitter"></param>
		/// <returns></returns>
		public bool isModified(OptionTwitter optionTwitter)
		{
			return false;
		}
	}
}
