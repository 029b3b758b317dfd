/*
 * Contract with one method, SetAgenda, that takes an iiImageButton instance.
 */
using Xamarin.Forms;


namespace LantaVia
{
	public interface IImageButton
	{
		void SetAgenda(iiImageButton button);

	}
}
