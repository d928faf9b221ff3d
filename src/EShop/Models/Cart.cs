/*
 * One row per product added to a user's cart, with its price copied.
 */
using System.Web;

namespace EShop.Models
{
    public partial class Cart
    {
        public int Id { get; set; }
        public string username { get; set; }
        public int productId { get; set; }
        public int price { get; set; }
    }
}
