/*
 * A page type whose constructor sets nothing, so it shows no content.
 */
using LantaVia.Models;
using Xamarin.Forms;

namespace LantaVia.Views
{
    class SpeakerListingCell : ContentPage
    {
        public SpeakerListingCell()
        {
        }
    }
}
