/*
 * Five session menu kinds, ordered unlike SessionFilterDataProvider's list entries.
 */
namespace ObteBexLib.Models
{
	public enum MenuTypes
	{
		SessionAllByDay,
		SessionMyAgenda,
		SessionByTime,
		SessionByTrack,
		SessionBySpeaker
	}
}
