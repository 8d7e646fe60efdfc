/*
 * Alias holds a list of Tweets, and the context reaches Tweet only through this navigation; by
 * Entity Framework convention each Id becomes its table's key.
 */
using System;
using System.Collections.Generic;

namespace MigrationsDemo.DomainClasses
{
    public class Alias
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string UserName { get; set; }
        public string Bio { get; set; }
        public DateTime CreateDate { get; set; }
        public List<Tweet> Tweets { get; set; }
    }

    public class Tweet
    {
        public int Id { get; set; }
        public string Content { get; set; }
        public DateTime CreateDate { get; set; }
    }
}
