/*
 * Declares an empty tabbed page with no tabs added.
 */
using System.Net.Http;
using Xamarin.Forms;

namespace LantaVia
{
	public class TabPage : TabbedPage
	{
		public TabPage ()
		{ 
		}
	}
}
