// Stand-in for the Gong platform SDK: sign-in, sign-out and banners. The platform's own screens
// finish through the host (FinishLogin, FailLogin, FinishLogout); a banner it is asked to show is
// reported closed at once. It has no way to pay: a billing result comes only from a test's call.
namespace Gong.Platform
{
	public static class GPListener
	{
		public delegate void FinishedLogin();
		public delegate void FailedLogin(string code);
		public delegate void FinishedLogout();
		public delegate void FailedLogout();
		public delegate void FinishedGetAccountLinkStatus();
		public delegate void FinishedLoginForLink();
		public delegate void FinishedBilling(string state);
		public delegate void TerminateApp();
		public delegate void FinishedBanner(string name);

		public static FinishedLogin onFinishedLogin;
		public static FailedLogin onFailedLogin;
		public static FinishedLogout onFinishedLogout;
		public static FailedLogout onFailedLogout;
		public static FinishedGetAccountLinkStatus onFinishedGetAccountLinkStatus;
		public static FinishedLoginForLink onFinishedLoginForLink;
		public static FinishedBilling onFinishedBilling;
		public static TerminateApp onTerminateApp;
		public static FinishedBanner onFinishedBanner;
	}

	public class GPUser
	{
		public string platformUID;
	}

	public static class GPSDK
	{
		static GPUser user;

		// -1 while nobody is signed in; a signed-in user is logged in again at once.
		public static int Login(int timeout)
		{
			if (user == null)
			{
				return -1;
			}
			GPListener.onFinishedLogin();
			return 0;
		}

		public static void PushLog(string log)
		{
			System.Console.WriteLine("[Gong] " + log);
		}

		public static void GetAccountLinkStatus()
		{
			GPListener.onFinishedGetAccountLinkStatus();
		}

		public static object getUser()
		{
			return user;
		}

		public static void ShowBanner(string name)
		{
			GPListener.onFinishedBanner(name);
		}

		public static void FinishLogin(string uid)
		{
			user = new GPUser { platformUID = uid };
			GPListener.onFinishedLogin();
		}

		public static void FailLogin(string code)
		{
			user = null;
			GPListener.onFailedLogin(code);
		}

		public static void FinishLogout()
		{
			user = null;
			GPListener.onFinishedLogout();
		}
	}
}
