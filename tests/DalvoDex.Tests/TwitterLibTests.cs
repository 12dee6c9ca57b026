using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Quarivex.lib.twitter;
using Xunit;

namespace DalvoDex.Tests
{
    [Collection("standin")]
    public class TwitterLibTests
    {
        private const string consumerKey = "dalvodex-test-consumer";
        private const string consumerSecret = "consumer-secret-for-tests";
        private const string token = "2001-access-token";
        private const string tokenSecret = "access-secret-2001";

        public TwitterLibTests(Standin standin)
        {
        }

        [Fact]
        public void a_posted_status_is_found_by_the_next_search_and_only_once()
        {
            TwitterLib twitter = new TwitterLib(consumerKey, consumerSecret);
            // A random six-character suffix makes the hashtag unique per run, so statuses posted
            // by earlier runs cannot match the search.
            string text = "テスト実況 #dalvodex" + Guid.NewGuid().ToString("N").Substring(0, 6);
            string tag = text.Substring(text.IndexOf('#'));

            twitter.UpdateStatusOAuth(text, token, tokenSecret);
            // Adding "#nosuchtag" checks that a tag with no hits adds nothing to the single
            // expected result.
            TwitterStatusResult result = twitter.getSearchStatusList(new List<string> { tag, "#nosuchtag" }, DateTime.Now, token, tokenSecret);

            TwitterStatus status = Assert.Single(result.resultList);
            Assert.Equal(text, status.Text);
            Assert.Equal("jikkyo_taro", status.UserInfo.ScreenName);
            Assert.InRange(result.RemainCount, 1, 179);
            // A second search for the same tag returns nothing, so a status is delivered only once
            // across successive searches.
            Assert.Empty(twitter.getSearchStatusList(new List<string> { tag }, DateTime.Now, token, tokenSecret).resultList);
        }

        [Fact]
        public void the_pin_flow_gives_an_access_token_that_verify_credentials_accepts()
        {
            TwitterLib twitter = new TwitterLib(consumerKey, consumerSecret);

            string page = twitter.getAuthTokenUrlAccess(twitter.GetOAuthToken());
            string pin = Regex.Match(page, "<code>(\\d+)</code>").Groups[1].Value;
            string accessToken, accessTokenSecret;
            twitter.GetOAuthAccessTokenWithPIN(pin, out accessToken, out accessTokenSecret);

            Assert.Equal(token, accessToken);
            Assert.Equal("jikkyo_taro", twitter.getCredensial(accessToken, accessTokenSecret).ScreenName);
        }

        [Fact]
        public void friend_follows_and_isFriend_sees_it()
        {
            TwitterLib twitter = new TwitterLib(consumerKey, consumerSecret);
            Assert.False(twitter.isFriend("2002", token, tokenSecret));

            Assert.True(twitter.friend("2002", token, tokenSecret));

            Assert.True(twitter.isFriend("2002", token, tokenSecret));
        }
    }
}
