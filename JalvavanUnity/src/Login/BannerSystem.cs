// Banners go through the platform, which reports each one closed.
public class BannerSystem
{
	public bool isShowBanner = false;

	private string banner = null;

	public void Set(string name)
	{
		banner = name;
	}

	public void ShowBanner()
	{
		if (banner != null)
		{
			string name = banner;
			banner = null;
			Gong.Platform.GPSDK.ShowBanner(name);
		}
	}
}
