/*
 * Returns a fixed list of four sample tweets that is built in memory on each call; the shown code
 * makes no network request.
 */
using System.Collections.Generic;
using LinqToTwitter;
using LantaVia.Models;

namespace LantaVia.Data
{
    public class TwitterDataProvider
    {
        public static List<Twitter> GetLatestTweets()
        {
            try
            {
                // A new list is built on every call, so a caller that changes it does not affect
                // later calls.
                List<Twitter> lstTweets = new List<Twitter>()
            {
                new Twitter()
                            {
                                Handle = "\u200F@ObteBex",
                                Tweet = "c u nxt yr too buddy! RT @attendee_one: @ObteBex Had an Amazing time at #techedin Looking forward to next year's event already!  :)",
                                CreatedDate = "09 Oct, 2014"
                            },
                 new Twitter()
                            {
                                Handle = "\u200F@ObteBex",
                                Tweet = "congrats! RT @attendee_two: yipeee - i won a movie ticket as part of Win-A-Min contest in #techedin Q.No 85",
                                CreatedDate = "09 Oct, 2014"
                            },
                 new Twitter()
                            {
                                Handle = "\u200F@ObteBex",
                                Tweet = "@VelleLio_NA  buddy home project by one of our creators- http://ow.ly/1yQuR  #techedin",
                                CreatedDate = "09 Oct, 2014"
                            },
                new Twitter()
                            {
                                Handle = "\u200F@ObteBex",
                                Tweet = "Microsoft Dynamics AX: Visual Studio 2010 Launch & Dynamics AX Perspective - Jordan Lee | Dynamics. http://ow.ly/1yVDa #techedin reads.",
                                CreatedDate = "09 Oct, 2014"
                            }
            };
                return lstTweets;
            }
            catch (System.Exception x)
            {

                // Any failure reaches the caller as null rather than as an exception.
                return null ;
            }
        }
    }
}
