/*
 * Administrator entity with email, password and name, all strings.
 */
using System.Web;

namespace EShop.Models
{
    public partial class WebAdmin
    {
        public string email { get; set; }
        public string password { get; set; }
        public string name { get; set; }
    }
}
