using System;

namespace ObteBexLib.Helper
{
	/// <summary>
	/// Argument of a LoadEventHandler.
	/// </summary>
	public class LoadEventArgs : EventArgs
	{
	}
}
