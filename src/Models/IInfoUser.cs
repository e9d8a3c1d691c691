/*
 * Declares the user and post operations that InfoUser implements: registering and checking users,
 * and saving, listing, searching and removing posts.
 */
using System;
using System.Collections.Generic;
using System.Web.Http;
using System.Web;


namespace MvcApplication1.Models
{
    public interface IInfoUser
    {
        void AddUser(User u);
        bool IsUserPresent(User u);
        bool IsUserExist(String name);
        void SavePost(Post p, String name);
        List<Post> GetPost(String name);
        List<Post> GetAllPost();
        void RemoveItem(int id);
        List<Post> SearchPost(String name);
    }
}
