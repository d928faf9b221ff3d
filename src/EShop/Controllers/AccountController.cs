/*
 * Handles user sign-up, login and logout, profile viewing and editing, and a password reset based
 * on a secret question, all through one Entity Framework context. Login stores the whole User
 * object under session key "UserName" and the plain name under "user", and Info and changeUserInfo
 * read those keys back. The reset must run in order: checkUser returns the question, resetPassword
 * checks the answer and sets Session["reset"], and changePassword proceeds only when that marker
 * matches the posted name.
 */
using EShop.Models;
using System;
using System.Data;
using System.Data.Entity;
using System.IO;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Mvc;

namespace EShop.Controllers
{
    public class AccountController : Controller
    {
        /// <summary>
        /// Every action in this controller reads and saves through this single context instance.
        /// </summary>
        DataBaseEntities db = new DataBaseEntities();
        // GET: Account
        public ActionResult Index()
        {
            return View();
        }

        public ActionResult ForgetPassword()
        {

            return View();
        }

        /// <summary>
        /// Answers an AJAX lookup with JSON false when no user matches the key, otherwise with the
        /// question string, so the caller must handle either a boolean or a string.
        /// </summary>
        public JsonResult checkUser()
        {
            string name = Request["UserName"];
            User u = db.Users.Find(name);
            if (u == null)
                return Json(false, JsonRequestBehavior.AllowGet);
            return Json(u.SecretQuestion,JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        public ActionResult resetPassword()
        {
            string name = Request["UserName"];
            string SecretAns = Request["SecretAnswer"];
            User u = db.Users.Find(name);
            // The answer must match exactly and case-sensitively; a missing user or a wrong answer
            // both send the visitor back to ForgetPassword.
            if (u != null && u.SecretAnswer == SecretAns)
            {
                Session["reset"] = u.UserName;
                // Calls the action method directly, so the reset view renders in this same
                // response with the found user as its model, and no redirect happens.
                return ResetPassword(u);
            }
            return RedirectToAction("ForgetPassword");

        }

        public ActionResult ResetPassword(User u)
        {
            return View(u);
        }

        [HttpPost]
        public ActionResult changePassword(User n)
        {
            // Only the name that passed the secret-answer check may be changed; posting any other
            // UserName, or posting with no marker, redirects without saving.
            if (Session["reset"] == null || !Session["reset"].Equals(n.UserName))
                return RedirectToAction("ForgetPassword");
            User u = db.Users.Find(n.UserName);
            u.Password = n.Password;
            // Removing the marker before saving makes each successful answer good for one password
            // change only.
            Session.Remove("reset");
            db.SaveChanges();
            return RedirectToAction("Login");
        }

        public ActionResult Login(User u)
        {
           
            return View(u);
        }

        [HttpPost]
        public ActionResult login()
        {
            string name = Request["UserName"];
            string pass = Request["Password"];
            User user = db.Users.Find(name);
        
            // Both the name and the password are compared exactly, so a name differing only in
            // case is rejected even if Find returned a row.
            if (user != null && name == user.UserName && pass == user.Password)
            {
                // Info and changeUserInfo depend on both keys: the object is used for identity
                // checks, and the string is used to look the user up again.
                Session["UserName"] = user;
                Session["user"] = user.UserName;
                return RedirectToAction("Index", "Home");
            }
            return RedirectToAction("Login");
        
        }

        public ActionResult logOut()
        {
            // Abandoning the session clears every key, including any admin login held in the same
            // session.
            Session.Abandon();

            return RedirectToAction("Index" ,"Home");
        }

        /// <summary>
        /// Returns true when the name is already taken, so a client check treats true as "not
        /// available".
        /// </summary>
        public JsonResult checkUserName()
        {
            string name = Request["UserName"];
            if (db.Users.Find(name) == null)
                return Json(false, JsonRequestBehavior.AllowGet);
            return Json(true, JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        public ActionResult register(User u)
        {
            // Adding this error makes ModelState invalid, so the insert below is skipped for a
            // duplicate name.
            if (db.Users.Find(u.UserName) != null)
                ModelState.AddModelError("UserName", "userAlready Exist with same username");

            if (ModelState.IsValid)
            {
                // Non-image files are skipped, and when several images are posted the last one
                // wins; with none, ProfilePhoto keeps whatever the form posted.
                for (int i = 0; i < Request.Files.Count; i++)
                {

                    HttpPostedFileBase file = Request.Files[i];
                    // Turning backslashes into slashes lets GetFileName strip a Windows client
                    // path too, e.g. "C:\pics\me.png" gives "me.png".
                    string fileName = Path.GetFileName(file.FileName.Replace('\\', '/'));
                    if (!Regex.IsMatch(fileName, @"\.(jpg|jpeg|gif|png|bmp)$", RegexOptions.IgnoreCase))
                        continue;
                    file.SaveAs(Server.MapPath("~\\Files\\" + fileName));
                    u.ProfilePhoto = fileName;

                }

                db.Users.Add(u);
                db.SaveChanges();
                return RedirectToAction("Login");
            }

            return RedirectToAction("SignUp");
        }

        public ActionResult SignUp()
        {
            return View();
        }

      

      
        public ActionResult Info()
        {

            if ( Session["UserName"]==null)
                return RedirectToAction("Index", "Home");
            

            // Only the name is taken from the session, and the row is reloaded so the view shows
            // current database values, not the login-time copy.
            string name = Session["user"].ToString();
            User user = db.Users.Find(name);
            if (user == null)
                return RedirectToAction("Index","Home");
            return View(user);
        }

        [HttpPost]
        public ActionResult changeUserInfo(User u)
        {
            User me = Session["UserName"] as User;
            // A user may only edit their own record: both Id and UserName must match the User
            // object stored at login.
            if (me == null || me.Id != u.Id || me.UserName != u.UserName)
                return RedirectToAction("Index", "Home");
            if (ModelState.IsValid)
            {
                for (int i = 0; i < Request.Files.Count; i++)
                {

                    HttpPostedFileBase file = Request.Files[i];
                    string fileName = Path.GetFileName(file.FileName.Replace('\\', '/'));
                    if (!Regex.IsMatch(fileName, @"\.(jpg|jpeg|gif|png|bmp)$", RegexOptions.IgnoreCase))
                        continue;
                    file.SaveAs(Server.MapPath("~\\Files\\" + fileName));
                    u.ProfilePhoto = fileName;

                }
                // Marking the posted object Modified writes every column from the form values, so
                // fields left out of the form are saved as whatever was bound.
                db.Entry(u).State = EntityState.Modified;
                db.SaveChanges();
                return RedirectToAction("Index", "Home");

            }
           
                return RedirectToAction("Info");

        }

    }
}
