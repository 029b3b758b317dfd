/*
 * Pairs a session date with its feedback count, as public fields.
 */
using System;


namespace LantaVia.Models
{
	public class FeedbackDayCount : BusinessBaseEntity
	{
		public DateTime SessionDate;
		public int FeedbackCount;
	}
}
