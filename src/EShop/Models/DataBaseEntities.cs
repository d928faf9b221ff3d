/*
 * Entity Framework context whose connection comes from the config entry DataBaseEntities; it
 * exposes users, products, carts and web admins as sets.
 */
using System.Data.Entity;

namespace EShop.Models
{
    public partial class DataBaseEntities : DbContext
    {
        public DataBaseEntities()
            : base("name=DataBaseEntities")
        {
        }

        public virtual DbSet<User> Users { get; set; }
        public virtual DbSet<Product> Products { get; set; }
        public virtual DbSet<Cart> Carts { get; set; }
        public virtual DbSet<WebAdmin> WebAdmins { get; set; }
    }
}
