/*
 * Supplies a fixed list of five session filter menu entries, each with a title, a subtitle and an
 * image resource name. The list is built anew on every call, so a caller may change it without
 * affecting later calls. Any exception while building it is swallowed and null is returned, so
 * callers must handle a null result.
 */
using System;
using System.Collections.Generic;
using LantaVia.Models;

namespace LantaVia.Data
{
    public static class SessionFilterDataProvider
    {
        public static List<SessionFilter> GetSessionFilter()
        {
            try
            {
                var sessionFilter = new List<SessionFilter>
                {
                    new SessionFilter()
                    {
                       // Entries come in this fixed order, and any caller that maps a position to
                       // a filter depends on it.
                       Title = "All by Day",
                       SubTitle = "show all sessions by day",
                       ImageName = "iconDay"
                    },
                    new SessionFilter()
                    {
                       Title = "My Agenda",
                       SubTitle = "view my agenda",
                       ImageName = "iconAgenda"
                    },
                    new SessionFilter()
                    {
                       Title = "By Speaker",
                       SubTitle = "filter by speaker",
                       ImageName = "iconSpeaker"
                    },
                    new SessionFilter()
                    {
                       Title = "By Time",
                       SubTitle = "filter by time",
                       ImageName = "iconTime"
                    },
                    new SessionFilter()
                    {
                       Title = "By Track",
                       SubTitle = "filter by track",
                       ImageName = "iconTrack"
                    },
                };
                return sessionFilter;
            }
            catch (Exception)
            {
                // On failure the result is null, not an empty list.
                return null;
            }
        }
    }
}
