/*
 * Only opens a fixed geo: map URI when constructed and sets no content.
 */
using System; 
using Xamarin.Forms; 
using LantaVia;

namespace LantaVia 
{
	public class NavigatePage:ContentPage
	{
		public NavigatePage()
		{
			Device.OpenUri (new Uri ("geo:0,0?q=Lalit+Ashok+Bangalore+Karnataka+India"));
		}
	}
}
