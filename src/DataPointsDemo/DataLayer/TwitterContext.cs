/*
 * Entity Framework context whose Tweeters set gives queries and saves for Tweeter rows.
 */
using System.Data.Entity;
using DataPointsDemo.DomainClasses;

namespace DataPointsDemo.DataLayer
{
    public class TwitterContext : DbContext
    {
        public DbSet<Tweeter> Tweeters { get; set; }
    }
}
