using System;
using LantaVia.Models;
using Xamarin.Forms;
using LantaVia.Data;
using LantaVia.Views;

namespace LantaVia
{
    /// <summary>
    /// Pages the user swipes through: session details then its first speaker, or a speaker alone.
    /// </summary>
    public class SessionDetailWrapper : CarouselPage
    {
        public SessionDetailWrapper(Object objSession,bool isSession)
        {
            if (isSession)
            {
                var sessionData = (Session)objSession;
                Children.Add(new SessionDetailPage(sessionData));
                // Only the first speaker gets a page; a session with no speakers, such as a break,
                // has none.
                if (sessionData.speakers != null && sessionData.speakers.Count > 0)
                {
                    Children.Add(new KeynoteSpeakerPage(sessionData.speakers[0]));
                }
            }
            else
            {
                Children.Add(new KeynoteSpeakerPage((Speaker)objSession));
            }


        }
    }

    /// <summary>
    /// One tab per conference day.
    /// </summary>
    public class SessionTabPage : TabbedPage
    {
        public SessionTabPage()
        {


            Children.Add(new SchedulePage(1));
            Children.Add(new SchedulePage(2));
        }
    }

    public class SpeakerDetailWrapper : CarouselPage
    {
        /// <summary>
        /// With more than one session the speaker gets a session list page, with one that single
        /// session's details, and with none only the bio.
        /// </summary>
        public SpeakerDetailWrapper(Object objSpeaker)
        {
            
                Children.Add(new KeynoteSpeakerPage((Speaker)objSpeaker));
                var speakerSessions = SessionDataProvider.GetSpeakerSessions((Speaker)objSpeaker);
                if (speakerSessions.Count > 1)
                {
                    Children.Add(new SpeakerSessions(speakerSessions));
                }
                else if (speakerSessions.Count == 1)
                {
                    Children.Add(new SessionDetailPage(speakerSessions[0]));
                }
            }
        }
    }
