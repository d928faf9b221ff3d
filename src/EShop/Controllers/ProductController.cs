/*
 * Lets a logged-in admin add products and checks product codes for the form. The POST action
 * rejects a code already in use, saves any posted image under ~/Content/images, stores its file
 * name on the product and inserts the row. CheckCode answers a client lookup with true when a
 * product with that code exists.
 */
using EShop.Models;
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Mvc;
using System.Web.UI.WebControls;

namespace EShop.Controllers
{
    public class ProductController : Controller
    {

        DataBaseEntities db = new DataBaseEntities();
        // GET: Product
        public ActionResult Index()
        {
            // Without the admin key, index redirects again to adminLogin.
            if(Session["admin"] != null)
            return View();
            return RedirectToAction("Index", "Admin");
        }

        public ActionResult logOut()
        {
            Session.Abandon();
            // Abandoning the session ends the admin login along with any user login in it.
            return RedirectToAction("adminLogin", "Admin");
        }


        [HttpPost]

        public ActionResult Index(Product p)
        {
            if (Session["admin"] == null)
                return RedirectToAction("Index", "Admin");
            // Find uses Code as the product key, so an existing code adds an error and blocks the
            // insert.
            if(db.Products.Find(p.Code) != null)
                ModelState.AddModelError("Code", "Code Already Exist");
            if (ModelState.IsValid)
            {

              
            
                // Only image extensions are saved; when several are posted, the last one sets
                // ImagePath.
                for(int i =0;i< Request.Files.Count; i++)
                    {
                        HttpPostedFileBase file = Request.Files[i];
                        string fileName = Path.GetFileName(file.FileName.Replace('\\', '/'));
                        if (!Regex.IsMatch(fileName, @"\.(jpg|jpeg|gif|png|bmp)$", RegexOptions.IgnoreCase))
                            continue;
                        file.SaveAs(Server.MapPath("~\\Content\\images\\" + fileName));
                        p.ImagePath = fileName;
                        
                    }
                db.Products.Add(p);
                db.SaveChanges();

                return RedirectToAction("homepage", "Admin");
            }
            else
            {
                // Re-rendering with the posted product keeps the entered values and the validation
                // messages on the form.
                return View(p);
            }
        }

        public JsonResult CheckCode()
        {
            // int.Parse throws when Code is missing or not a whole number.
            int code = int.Parse(Request["Code"]);
            if(db.Products.Find(code) == null)
                return Json(false, JsonRequestBehavior.AllowGet);
            return Json(true, JsonRequestBehavior.AllowGet);
        }

    }
}
