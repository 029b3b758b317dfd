using SQLite;

namespace LantaVia.Models
{
	/// <summary>
	/// Base of the rows kept in the local database; ItemID 0 marks a row not yet inserted.
	/// </summary>
	public class BusinessBaseEntity : IBusinessBase
	{
		[PrimaryKey, AutoIncrement]
		public int ItemID { get; set; }
	}
}
