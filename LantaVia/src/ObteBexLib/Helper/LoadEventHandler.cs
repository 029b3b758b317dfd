/*
 * Event delegate signature taking a sender and LoadEventArgs for load events.
 */
using ObteBexLib.Helper;

namespace ObteBexLib.Helper
{
	public delegate void LoadEventHandler(object sender, LoadEventArgs e);
}
