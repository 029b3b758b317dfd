namespace LantaVia.Models
{
	using System.ComponentModel;
	using System.Runtime.CompilerServices;

	public class Twitter : INotifyPropertyChanged
	{
		public string Tweet { get; set; }
		public string Handle { get; set; }
		public string CreatedDate { get; set; }

		/// <summary>
		/// Property changed event for Twitter Model
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Property to raise change status & child can override this method
		/// </summary>
		protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
			// Copied to a local so a handler removed on another thread between the null check and
			// the call cannot throw.
			var changed = this.PropertyChanged;
			changed?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
