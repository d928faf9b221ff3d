/*
 * Admin back office: a successful login stores the admin's name in Session["admin"], and every
 * action except index and adminLogin checks that key before doing anything. It lists users, edits
 * a user with optional photo upload, and deletes in two steps, where Delete shows a confirmation
 * view and DeleteConfirmed removes the row. Edits attach the posted user as Modified instead of
 * loading it first.
 */
using EShop.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Mvc;

namespace EShop.Controllers
{
    public class AdminController : Controller
    {

        DataBaseEntities db = new DataBaseEntities();
        // GET: Admin
        public ActionResult homepage()
        {
            if (Session["admin"] != null)
                return View();

            return RedirectToAction("adminLogin");
        }

        public ActionResult index()
        {
            return RedirectToAction("adminLogin");
        }

        public ActionResult adminLogin()
        {
            return View();
        }

        [HttpPost]
        public ActionResult login()
        {
            string email = Request["email"];
            string password = Request["password"];
            // Find looks up by the posted email as key, and both email and password must then
            // match exactly.
            WebAdmin wa = db.WebAdmins.Find(email);
            if (wa != null && email.Equals(wa.email) && password.Equals(wa.password))
            {
                // Only the admin's name is kept; its presence alone grants access to the other
                // admin actions.
                Session["admin"] = wa.name;
                    return RedirectToAction("homepage");
            }
            return RedirectToAction("adminLogin");
        }


        public ActionResult Users()
        {
            if (Session["admin"] != null)
                return View(db.Users.ToList());
            return RedirectToAction("index", "Admin");
        }

   
        public ActionResult Edit(int id)
        {
            if (Session["admin"] == null)
                return RedirectToAction("adminLogin");
            // The loop returns on the first row with this Id; when none match, it falls through
            // and renders the view with no model.
            foreach (var item in db.Users.Where(a => a.Id.Equals(id)))
            {

                if (item.Equals(""))
                {
                    return HttpNotFound();
                }

                return View(item);
            }
            return View();

        }

        [HttpPost]
        public ActionResult Edit(User user)
        {
            if (Session["admin"] == null)
                return RedirectToAction("adminLogin");
            if(ModelState.IsValid)
            {
                // Same upload rule as registration: only image extensions are saved under ~/Files,
                // and the last one sets ProfilePhoto.
                for (int i = 0; i < Request.Files.Count; i++)
                {

                    HttpPostedFileBase file = Request.Files[i];
                    string fileName = Path.GetFileName(file.FileName.Replace('\\', '/'));
                    if (!Regex.IsMatch(fileName, @"\.(jpg|jpeg|gif|png|bmp)$", RegexOptions.IgnoreCase))
                        continue;
                    file.SaveAs(Server.MapPath("~\\Files\\" + fileName));
                    user.ProfilePhoto = fileName;
                    Console.WriteLine(user.ProfilePhoto);

                }
                // Attaching as Modified updates all columns of the row whose key the form posted.
                db.Entry(user).State = EntityState.Modified;
                db.SaveChanges();
                return RedirectToAction("homepage", "Admin");
            }

            return RedirectToAction("Users");
        }

    
        /// <summary>
        /// Only renders the confirmation page; nothing is removed until DeleteConfirmed is called.
        /// </summary>
        public ActionResult Delete(int id)
        {

            if (Session["admin"] == null)
                return RedirectToAction("adminLogin");
            foreach (var item in db.Users.Where(a => a.Id.Equals(id)))
            {
                if (item.Equals(""))
                {
                    return HttpNotFound();
                }
                return View(item);
            }
            return View();
        }

    
        public ActionResult DeleteConfirmed(int Id)
        {
            if (Session["admin"] == null)
                return RedirectToAction("adminLogin");
            // Takes the first user with this Id, removes it and saves in one step.
            User user = db.Users.Where(a => a.Id.Equals(Id)).FirstOrDefault();
            db.Users.Remove(user);
            db.SaveChanges();
            return RedirectToAction("homepage");
        }

    

    }
}
