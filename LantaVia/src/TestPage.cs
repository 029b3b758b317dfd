/*
 * Declares an empty content page with nothing set.
 */
using System.Net.Http;
using Xamarin.Forms;

namespace LantaVia
{
	public class TestPage :ContentPage
	{
		public TestPage ()
		{
		}
	}
}
