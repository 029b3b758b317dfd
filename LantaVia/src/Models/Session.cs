using System;
using System.Collections.Generic;
using System.Globalization;

namespace LantaVia.Models
{
	/// <summary>
	/// One session of the catalogue. begins holds an ISO date-time; the strings below it are
	/// derived from it for the lists, their group headers and the detail page.
	/// </summary>
	public class Session
	{
		public enum AgendaOperationEnum
		{
			ADD = 0,
			REMOVE = 1
		}

		public int id { get; set; }
		public string title { get; set; }
		public string shortTitle { get; set; }
		public string Abstract { get; set; }
		public string location { get; set; }
		public string begins { get; set; }
		public string TrackName { get; set; }
		public List<Speaker> speakers { get; set; }
		public bool IsAgenda { get; set; }

		DateTime Begins { get { return Convert.ToDateTime(begins, CultureInfo.InvariantCulture); } }

		public string BeginDateString { get { return Begins.ToString("dd-MM-yyyy", CultureInfo.InvariantCulture); } }
		public string BeginTimeString { get { return Begins.ToString("HH:mm", CultureInfo.InvariantCulture); } }
		public string StartDateTime { get { return BeginDateString + " " + BeginTimeString; } }
		public string ScheduleDateTime { get { return Begins.ToString("dddd, dd MMMM yyyy, HH:mm", CultureInfo.InvariantCulture); } }
		public string Agenda { get { return Begins.ToString("dddd ", CultureInfo.InvariantCulture) + BeginDateString; } }
	}
}
