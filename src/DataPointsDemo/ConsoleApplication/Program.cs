/*
 * Runs Entity Framework operations against a tweeter context: Main runs only a query for
 * experienced tweeters, and the other helpers insert a tweeter with one tweet or initialize the
 * database. Each helper opens and disposes its own context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataPointsDemo.DataLayer;
using DataPointsDemo.DomainClasses;

namespace DataPointsDemo.ConsoleApplication
{
    class Program
    {
        static void Main(string[] args)
        {
            GetSomeData();
        }

        private static void GetSomeData()
        {
            using (var context = new TwitterContext ())
            {
                // ToList runs the query while the context is still open, before the using block
                // disposes it.
                var tweeters = context.Tweeters.Where(t=>t.Experience == TwitterExperience.Experienced).ToList();
            }
        }

        private static void CreateNewAlias()
        {
            var tweeter = new Tweeter
            {
                Name = "Sam",
                UserName = "Sam",
                Bio = "Mom of Fluffball",
                CreateDate = DateTime.Now,
                Experience = TwitterExperience.Newbie,
                Tweets = new List<Tweet> 
                { 
                    new Tweet 
                    { 
                        Content = "Oh how I love that Fluffball", 
                        CreateDate = DateTime.Now,
                        Rating = TweetRating.Heartfelt
                    }
                }
            };

            using (var context = new TwitterContext())
            {
                // Adding the tweeter also adds the tweet in its Tweets list, so SaveChanges
                // inserts both.
                context.Tweeters.Add(tweeter);
                context.SaveChanges();
            }

            // A second context reads the saved rows from the database instead of reusing entities
            // tracked by the first.
            using (var context = new TwitterContext())
            {
                var tweeters = context.Tweeters.ToList();
            }
        }

        private static void CreateDatabase()
        {
            using (var context = new TwitterContext())
            {
                // Passing true forces the initializer to run even if it already ran in this
                // application domain.
                context.Database.Initialize(true);
            }
        }
    }
}
