/*
 * Inserts one alias, with one tweet attached, into the database through Entity Framework, then
 * reads every alias back. Main runs only the insert-and-read path. CreateDatabase forces the
 * context's database initializer to run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Entity;
using MigrationsDemo.DomainClasses;
using MigrationsDemo.DataLayer;

namespace MigrationsDemo.ConsoleApplication
{
    class Program
    {
        static void Main(string[] args)
        {
            CreateNewAlias();
        }

        private static void CreateNewAlias()
        {
            Alias newAlias = new Alias
            {
                Name = "Dana",
                UserName = "Dana",
                Bio  = "Mom of Giantpuppy",
                CreateDate = DateTime.Now,
                Tweets = new List<Tweet>
                { 
                    new Tweet 
                    { 
                        Content = "Oh how I love that Giantpuppy",
                        CreateDate = DateTime.Now
                    }                    
                }

            };
            // Adding the alias also adds the tweet in its Tweets list, so one SaveChanges call
            // writes both rows.
            using (TwitterContext context = new TwitterContext())
            {
                context.Aliases.Add(newAlias);
                context.SaveChanges();
            }

            // A fresh context makes ToList query the database rather than reuse entities tracked
            // by the first context.
            using (TwitterContext context = new TwitterContext())
            {  
                var allAliases = context.Aliases.ToList();
            }
        }

        private static void CreateDatabase()
        {
            using (TwitterContext context = new TwitterContext())
            {
                // Passing true runs the initializer even if it already ran for this context type.
                context.Database.Initialize(true);
            }
        }
    }
}
