/*
 * Serves the home, about and contact pages and handles login, logout and post search, using the
 * session's "name" entry as the marker of the logged-in user. Login and Logout write that entry
 * and redirect to Index. Each page action copies the entry into ViewBag.name so the view can tell
 * whether someone is logged in. User checks and searches go through the injected IInfoUser.
 */
using MvcApplication1.Models;
using System.Web.Mvc;
using System;
using System.Collections.Generic;
namespace MvcApplication1.Controllers
{
    public class HomeController : Controller
    {
        private IInfoUser iu;
        public HomeController(IInfoUser iu)
        { this.iu = iu; }
        // GET: Home
        public ActionResult Index()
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
        public ActionResult Aboutus()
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
        public ActionResult Contact()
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
        [HttpPost]
        public ActionResult Login(User u)
        {
            // A failed check clears the name, so a wrong login also ends any earlier login in this
            // session.
            if (iu.IsUserPresent(u))
            {
                Session["name"] = u.Name;
            }
            else
                Session["name"] = null;
             
            return RedirectToAction("/Index");
        }
        public ActionResult Logout()
        {
            Session["name"] = null;
            return RedirectToAction("/Index");
        }

        [HttpPost]
        public ActionResult Search()
        {
            // The Request indexer looks the key up in the query string, form, cookies and server
            // variables in turn.
            string p_name = Request["name"];
                List<Post> posts = iu.SearchPost(p_name);
                return View(posts);
        }
    }
}
