/*
 * Serves the storefront pages and a simple cart kept in the database. saveCart adds one Cart row
 * per call, copying the product's price, and CartView lists the signed-in user's rows and puts
 * their total in Session["price"].
 */
using EShop.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Web.Security;

namespace EShop.Controllers
{
    public class HomeController : Controller
    {
        DataBaseEntities db = new DataBaseEntities();
        public ActionResult Index()
        {
            // The home page model is every product, loaded in full.
            return View(db.Products.ToList());
        }

      
        public ActionResult contactus()
        {
            return View();
        }

        public ActionResult Cart()
        {
            return View();
        }

        public ActionResult Shop()
        {
            return View();
        }

        public ActionResult productdetails()
        {
            return View();
        }

        public ActionResult checkout()
        {
           
            return View();
        }

        public ActionResult saveCart(int id)
        {
        
            Cart c = new Cart();
            // Products are matched on Code, so the id in the URL is a product code.
            Product p = db.Products.Where(a => a.Code == id).FirstOrDefault();
            // Session keys are looked up without regard to case, so this tests the User object
            // stored under "UserName" at login.
            if (Session["username"] != null)
            {
                // The cart row is tied to the plain name kept under "user" and to the product's
                // code.
                c.username = (string)Session["user"];
                c.productId = p.Code;
                c.price =(int ) p.Price;
                db.Carts.Add(c);
                db.SaveChanges();
                return RedirectToAction("CartView");
            }
            return RedirectToAction("Index");
        }

        public ActionResult CartView()
        {
            if (Session["username"] != null)
            {
                User u = (User)Session["UserName"];
                // Every call to saveCart adds its own row, so adding one product twice lists it
                // twice and counts its price twice.
                List<Cart> cart = db.Carts.Where(a => a.username == u.UserName).ToList();
                int sum = 0;
                foreach (var item in cart)
                {
                    // Total is the plain sum of stored prices, e.g. rows of 150 and 200 give 350.
                    sum += item.price;
                }
                Session["price"] = sum;

                return View(cart);
            }
            return RedirectToAction("Index");
        }
    }
}
