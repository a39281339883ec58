// Stand-in for Kamcord, the outside video-recording SDK: it takes the sharing texts and records nothing.
public static class Kamcord
{
	public static void SetYouTubeSettings(string description, string tags) { }
	public static void SetFacebookDescription(string description) { }
	public static void SetDefaultTweet(string tweet) { }
	public static void SetTwitterDescription(string description) { }
	public static void SetDefaultEmailSubject(string subject) { }
	public static void SetDefaultEmailBody(string body) { }
}
