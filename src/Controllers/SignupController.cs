/*
 * Handles registration. It shows the signup page, answers availability checks for a user name as
 * JSON, and saves a new user only when that name is not already taken.
 */
using MvcApplication1.Models;
using System;
using System.Web;
using System.Web.Mvc;

namespace MvcApplication1.Controllers
{
    public class SignupController : Controller
    {
        private IInfoUser iu;
        public SignupController(IInfoUser iu)
        {this.iu = iu;}
        // GET: Signup
        public ActionResult Signup()
        {
            if (Session["name"] != null)
            {
                ViewBag.name = Session["name"];
            }
            else
            {
                ViewBag.name = null;
            }
            return View();
        }


        public JsonResult CheckAvailability()
        {
            string uName = Request["UserName"];
            return Json(iu.IsUserExist(uName), JsonRequestBehavior.AllowGet);
        }
        [HttpPost]
        public ActionResult Save(User u)
        {
            // A taken name sends the user back to the signup form without saving anything.
            if (iu.IsUserExist(u.Name))
                return RedirectToAction("Signup");
            iu.AddUser(u);
            return RedirectToAction("../Home/Index");
        }
    }
}
