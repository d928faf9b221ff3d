/*
 * User entity bound by the account and admin forms; its Required attributes decide
 * ModelState.IsValid in register, changeUserInfo and the admin Edit. Validation runs during
 * binding, before the upload loops, so ProfilePhoto must already hold a posted value even when a
 * file is uploaded.
 */
using System.Web;
using System.ComponentModel.DataAnnotations;
namespace EShop.Models
{
    public partial class User
    {
        public int Id { get; set; }
        [Required(ErrorMessage = "This Field is Required")]
        public string UserName { get; set; }
        [Required(ErrorMessage = "This Field is Required")]
        public string FirstName { get; set; }
        [Required(ErrorMessage = "This Field is Required")]
        public string LastName { get; set; }
        /// <summary>
        /// Age is a non-nullable int, so a missing or non-numeric value fails binding as well.
        /// </summary>
        [Required(ErrorMessage = "This Field is Required")]

        public int Age { get; set; }
        [Required(ErrorMessage = "This Field is Required")]
        [DataType(DataType.EmailAddress)]
        public string Email { get; set; }
        [Required(ErrorMessage = "This Field is Required")]
        public string SecretQuestion { get; set; }
        [Required(ErrorMessage = "This Field is Required")]
        public string SecretAnswer { get; set; }
        [Required(ErrorMessage = "This Field is Required")]
        public string ProfilePhoto { get; set; }
        [Required(ErrorMessage = "This Field is Required")]
        public string Password { get; set; }
    }
}
