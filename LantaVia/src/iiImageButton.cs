/*
 * A Button subclass whose only addition is a settable IconFileName string.
 */
using LantaVia;
using Xamarin.Forms; 

namespace LantaVia 
{
    public class iiImageButton : Button
    {

        public iiImageButton() { }
        public string IconFileName {get;set;}

    }

}
