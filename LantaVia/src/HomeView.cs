/*
 * Names the four home screen sections: sessions, resources, Twitter, news.
 */
namespace LantaVia
{
	public enum HomeView
	{
		Sessions,
		Resources,
		Twitter,
		News

	}
}
