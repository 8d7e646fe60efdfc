/*
 * Entity Framework context whose Aliases set gives queries and saves for Alias rows.
 */
using System.Data.Entity;
using MigrationsDemo.DomainClasses;

namespace MigrationsDemo.DataLayer
{
    public class TwitterContext : DbContext
    {
        public DbSet<Alias> Aliases { get; set; }
    }
}
