/*
 * Entity Framework context that exposes the Users and Posts rows as queryable sets.
 */
using System.Data.Entity;

namespace MvcApplication1.Models
{
    public class db : DbContext
    {
        public DbSet<User> Users { get; set; }
        public DbSet<Post> Posts { get; set; }
    }
}
