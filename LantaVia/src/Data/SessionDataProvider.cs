/*
 * Keeps the conference session catalogue and two per-user lists, My Agenda and session feedback,
 * as static caches backed by local SQLite tables through App.Database. GetSessions fetches the
 * catalogue once. The other methods match sessions in that cached list by comparing id.ToString()
 * with a stored string id, so GetSessions must run before them. Each list is read from its table
 * on first use, and each update writes the table row and the cached list together so the two stay
 * in step.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using LantaVia.Helper;
using LantaVia.Models;

namespace LantaVia.Data
{
    class SessionDataProvider
    {
        /// <summary>
        /// Filled once by GetSessions and never refetched; it stays null until that first call
        /// succeeds.
        /// </summary>
        private static List<Session> _sessions = null;
        private static List<Session> myAgenda;
        private static List<Session> sessionfeedback;


        public static List<Session> GetSessions()
        {
            // Blocks on Result until the download and parse finish; a failure is thrown to the
            // caller and leaves the cache null.
            if (_sessions == null)
            {
                _sessions = ServiceFacade.GetDataAsync<List<Session>>(Common.ApiUrl).Result;
            }
            return _sessions;
        }

        public static void UpdateMyAgenda(string _sessionId, int operation)
        {
            App.Database.CreateTables<MyAgenda>();// To create table
            // The stored agenda is loaded first, so a change made before My Agenda is opened keeps
            // the sessions saved earlier.
            if (myAgenda == null)  
                GetMyAgenda();
            if (operation == (int)Session.AgendaOperationEnum.ADD)
            {
                // A row already stored for this id ends the call, so adding twice still leaves one
                // row and one list entry.
                if(App.Database.GetMyAgendaItem<MyAgenda>(_sessionId) != null && App.Database.GetMyAgendaItem<MyAgenda>(_sessionId).Count > 0)
                return;
                App.Database.SaveItem<MyAgenda>(new MyAgenda() { SessionId = _sessionId });
                // An id missing from the catalogue gives null from FirstOrDefault, and that null
                // is what is added to the list.
                Session session = _sessions.Where(x => x.id.ToString() == _sessionId).FirstOrDefault();
                myAgenda.Add(session);
            }
            else
            {
                // Any operation other than ADD removes. The first stored row for the id is deleted
                // by its ItemID; an id with no stored row gives null here and the call throws.
                App.Database.DeleteItem<MyAgenda>(App.Database.GetMyAgendaItem<MyAgenda>(_sessionId).FirstOrDefault().ItemID);
                myAgenda.Remove(_sessions.Where(x => x.id.ToString() == _sessionId).FirstOrDefault());
            }
        }

        public static List<Session> GetMyAgenda()
        {
            try
            {
                // A non-empty cache is returned as is; an empty one falls through and is refilled
                // from the table.
                if(myAgenda != null && myAgenda.Count > 0)
                    return myAgenda;

                if(myAgenda == null)
                    myAgenda = new List<Session>();
                
                App.Database.CreateTables<MyAgenda>();// To create table

                // GetItem returns the first row or null, so here it only checks whether the table
                // has any rows.
                if (App.Database.GetItem<MyAgenda>() != null)
                {
                    var agenda = App.Database.GetItems<MyAgenda>();
                    // A stored id that is no longer in the catalogue adds nothing.
                    foreach (var x in agenda)
                    {
                        if (x.SessionId != null)
                            myAgenda.AddRange(_sessions.Where(i => i.id.ToString() == x.SessionId).Take(1));
                    }
                }
                return myAgenda;
            }
            catch (System.Exception x)
            {

                // Any failure, such as the catalogue not being loaded yet, returns null instead of
                // a list.
                return null;
            }
        }

        public static void SaveFeedbackSessions(string _sessionId)
        {
            App.Database.CreateTables<SessionFeedback>();// To create table
            if (sessionfeedback == null)
                GetSessionFeedback();
            // Feedback is recorded once per session; a second call for the same id stops here.
            if (App.Database.GetSessionFeedback<SessionFeedback>(_sessionId) != null && App.Database.GetSessionFeedback<SessionFeedback>(_sessionId).Count > 0)
                return;
            App.Database.SaveItem<SessionFeedback>(new SessionFeedback() { SessionId = _sessionId });
            Session session = _sessions.Where(x => x.id.ToString() == _sessionId).FirstOrDefault();
            sessionfeedback.Add(session);
        }


        public static List<Session> GetSessionFeedback()
        {
            try
            {
                if (sessionfeedback != null && sessionfeedback.Count > 0)
                    return sessionfeedback;

                if (sessionfeedback == null)
                    sessionfeedback = new List<Session>();

                App.Database.CreateTables<SessionFeedback>();// To create table

                if (App.Database.GetItem<SessionFeedback>() != null)
                {
                    var feedback = App.Database.GetItems<SessionFeedback>();
                    foreach (var x in feedback)
                    {
                        if (x.SessionId != null)
                            sessionfeedback.AddRange(_sessions.Where(i => i.id.ToString() == x.SessionId).Take(1));
                    }
                }
                return sessionfeedback;
            }
            catch (System.Exception x)
            {

                return null;
            }
        }

        public static List<Speaker> GetSessionSpeakers()
        {
            List<Speaker> speakerList;
            try
            {
                var speakers = new List<Speaker>();

                List<Session> sessions = GetSessions();

                // Only the first speaker of each session is collected.
                foreach (Session x in sessions)
                {
                    if (x.speakers != null && x.speakers.Count > 0)
                        speakers.Add(x.speakers[0]);
                }
                // Speakers are deduplicated by id, keeping the first one seen, then sorted by
                // name; sessions whose first speakers are 7, 7 and 3 leave two entries.
                speakerList = speakers.GroupBy(x => x.id).Select(g => g.First()).OrderBy(y => y.name).ToList();
            }
            catch (System.Exception Ex)
            {

                speakerList = null;
            }
            return speakerList;
        }

        public static List<Session> GetSpeakerSessions(Speaker objSpeaker)
        {
            List<Session> groupedSessions;

            try
            {
                // Matching is by speaker name, not id; a session is added once for each of its
                // speakers whose name equals the given one.
                var sessions = GetSessions().Where(x => x.speakers != null).ToList();
                groupedSessions = new List<Session>();
                foreach (var session in sessions)
                {
                    foreach (var speaker in session.speakers)
                    {
                        if (speaker.name.Equals(objSpeaker.name))
                        {
                            groupedSessions.Add(session);
                        }
                    }
                }
            }
            catch
            {
                // Any exception, such as a speaker with a null name, returns null.
                groupedSessions = null;
            }
            return groupedSessions;
        }
    }
}
