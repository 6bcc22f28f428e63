// Stand-in for TweetSharp (a Twitter REST client). The Twitter API it called is gone.
// Plain stand-in, written from the callers in 005_M4: the types the main window holds and a
// TwitterService whose SendTweet posts nothing and returns null (no status was created).
namespace TweetSharp
{
    public class OAuthRequestToken
    {
        public string Token { get; set; }
        public string TokenSecret { get; set; }
    }

    public class OAuthAccessToken
    {
        public string Token { get; set; }
        public string TokenSecret { get; set; }
        public string ScreenName { get; set; }
    }

    public class TwitterUser
    {
        public string ScreenName { get; set; }
    }

    public class TwitterStatus
    {
        public string Text { get; set; }
    }

    public class SendTweetOptions
    {
        public string Status { get; set; }
    }

    public class TwitterService
    {
        /// <summary>Posts a status: the service no longer exists, so nothing is posted (null).</summary>
        public TwitterStatus SendTweet(SendTweetOptions options) => null;
    }
}
