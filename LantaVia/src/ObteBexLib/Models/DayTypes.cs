/*
 * Enumerates three days, Day1 to Day3, numbered zero through two.
 */
namespace ObteBexLib.Models
{
	public enum DayTypes
	{
		Day1,
		Day2,
		Day3
	}
}
