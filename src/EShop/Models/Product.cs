/*
 * Product entity: integer code, decimal price and an image path.
 */
using System.Web;

namespace EShop.Models
{
    public partial class Product
    {
        public int Code { get; set; }
        public decimal Price { get; set; }
        public string ImagePath { get; set; }
    }
}
