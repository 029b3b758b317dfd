/*
 * Contract with two parameterless actions: PushToPage and AuthorizeDevice.
 */
using Xamarin.Forms;

namespace LantaVia
{
    public interface ICommonCommand
    {     
        void PushToPage();
        void AuthorizeDevice();
    }
}
