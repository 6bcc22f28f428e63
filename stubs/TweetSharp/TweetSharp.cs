// Stand-in for TweetSharp (a Twitter REST client). The Twitter API it called is gone.
// Plain stand-in, written from the callers in 005_M4: the types the main window holds and a
// TwitterService whose SendTweet posts nothing and returns null (no status was created).
namespace TweetSharp
{
    public class OAuthRequestToken
    {
    }

    public class OAuthAccessToken
    {
    }

    public class TwitterUser
    {
    }

    public class TwitterStatus
    {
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
