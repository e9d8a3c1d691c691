/*
 * Lets a logged-in user create, list and remove product posts, reading the user name from the
 * session entry set at login. Savead picks the next id, stores the uploaded image under that id
 * and then saves the post through the injected IInfoUser. The two JSON actions copy each post's
 * fields into tempClass objects for client-side scripts.
 */
using MvcApplication1.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using MvcApplication1.App_Start;

namespace MvcApplication1.Controllers
{
    public class PostController : Controller
    {
        private IInfoUser iu;
        public PostController(IInfoUser iu)
        {this.iu = iu;}
        public ActionResult Post()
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
        public ActionResult Savead(Post p)
        {
            ViewBag.name = Session["name"].ToString();
            String uName = Session["name"].ToString();
            db obj =  new db();
            int MyId;
            try
            {
                // The next id is the highest stored id plus one, so 7 becomes 8. Max throws on an
                // empty table, so the first post gets id 0.
                MyId = obj.Posts.Max(x => x.Id) + 1;
            }
            catch (Exception)
            {MyId = 0;}
            // The id must be set before the image path and file name are built, since both use it:
            // id 8 gives /Images/product/8.jpg.
            p.Id = MyId;
            p.ImagePath = "/Images/product/" + p.Id + ".jpg";
            HttpPostedFileBase file = Request.Files[0];
            file.SaveAs(Server.MapPath("~/Images/product/" + p.Id + ".jpg"));
            iu.SavePost(p, uName);
            return RedirectToAction("/Post");
        }
        public JsonResult GetAllPosts()
        {
            List<Post> posts = iu.GetAllPost();
            List<tempClass> result = new List<tempClass>();
            tempClass tem;
            foreach (var i in posts)
            {
                tem = new tempClass();
                tem.Id = i.Id;
                tem.ImagePath = i.ImagePath;
                tem.Model = i.Model;
                tem.Price = i.Price;
                tem.ProductName = i.ProductName;
                result.Add(tem);
            }
            // AllowGet is needed because MVC refuses to return JSON results to GET requests by
            // default.
            return Json(result, JsonRequestBehavior.AllowGet);
        }
        public JsonResult GetAllPostOfLoggedUser()
        {
            String uName = Session["name"].ToString();
            List<Post> posts = iu.GetPost(uName);
            List<tempClass> result = new List<tempClass>();
            tempClass tem;
            foreach (var i in posts)
            {
                tem = new tempClass();
                tem.Id = i.Id;
                tem.ImagePath = i.ImagePath;
                tem.Model = i.Model;
                tem.Price = i.Price;
                tem.ProductName = i.ProductName;
                result.Add(tem);
            }
            return Json(result, JsonRequestBehavior.AllowGet);
        }
        public ActionResult RemoveItem(int id)
        {
            ViewBag.name = Session["name"].ToString();
            // Removal happens only when the id matches one of the current user's own posts.
            if (iu.GetPost(Session["name"].ToString()).Any(x => x.Id == id))
                iu.RemoveItem(id);
            return View("Post");
        }
    }
}
