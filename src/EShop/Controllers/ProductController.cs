using EShop.Models;
using System;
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
            if(Session["admin"] != null)
            return View();
            return RedirectToAction("Index", "Admin");
        }

        public ActionResult logOut()
        {
            Session.Abandon();
            return RedirectToAction("adminLogin", "Admin");
        }


        [HttpPost]

        public ActionResult Index(Product p)
        {
            int code = p.Code;
            if(db.Products.Find(code) != null)
                ModelState.AddModelError("Code", "Code Already Exist");
            if (ModelState.IsValid)
            {

              
            
                for(int i =0;i< Request.Files.Count; i++)
                    {
                        HttpPostedFileBase file = Request.Files[i];
                        file.SaveAs(Server.MapPath("~\\Content\\images\\" + file.FileName));
                        p.ImagePath = file.FileName;
                        
                    }
                db.Products.Add(p);
                db.SaveChanges();

                return RedirectToAction("homepage", "Admin");
            }
            else
            {
                return View(p);
            }
        }

        public JsonResult CheckCode()
        {
            int code = int.Parse(Request["Code"]);
            if(db.Products.Find(code) == null)
                return Json(false, JsonRequestBehavior.AllowGet);
            return Json(true, JsonRequestBehavior.AllowGet);
        }

    }
}
