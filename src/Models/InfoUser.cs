/*
 * Implements IInfoUser by opening a new db object inside a using block in each public method,
 * querying its Users and Posts, and disposing it before returning. Users are looked up by name.
 * Posts are tied to a user through Post.UserId, which SavePost sets from the name and GetPost
 * filters on. Query results are turned into lists inside the block so they stay usable after
 * disposal.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Web;

namespace MvcApplication1.Models
{
    public class InfoUser : IInfoUser
    {
        //Generates a user id that is increased by one every time created
        private int generateUserId() {
            System.IO.FileStream fs = new System.IO.FileStream("User.txt", System.IO.FileMode.Open);
            System.IO.StreamReader sr = new System.IO.StreamReader(fs);
            int i = int.Parse(sr.ReadLine());
            sr.Close();
            fs.Close();

            i++;
            System.IO.FileStream fs2 = new System.IO.FileStream("User.txt", System.IO.FileMode.Create);
            System.IO.StreamWriter sw = new System.IO.StreamWriter(fs2);
            sw.Write(i);
            sw.Close();
            fs2.Close();
            return i;
        }

        //Is true if the used user name exists
        public bool IsUserExist(String name)
        {
            using (var db = new db())
            {
                // Counts rows whose name equals the argument exactly; any count above zero,
                // duplicates included, returns true.
                var result = db.Users.Where(x => x.Name.Equals(name)).Count();
                if (result == 0) return false;
                return true;
            }
        }

        //Creates a new user
        public void AddUser(User u)
        {
            using (var db = new db())
            {
                int nextId;
                try {   
                    // Takes the highest existing Id plus one, so ids 2 and 5 give 6; if Max fails,
                    // as on an empty set, the catch starts at 0.
                    nextId = db.Users.Max(x => x.Id)+1;
                }
                catch (Exception)
                {
                    nextId = 0;
                }
                // Overwrites any Id the caller set on u.
                u.Id = nextId;
                db.Users.Add(u);
                db.SaveChanges();
            }
        }

        //Tries to find a user with the given name and password
        //Returns true if the user was found
        public bool IsUserPresent(User u)
        {
            using (var db = new db())
            {
                // Name and password must both match on the same row; a right name with a wrong
                // password counts zero.
                var result = db.Users.Where(x => (x.Password.Equals(u.Password)) && (x.Name.Equals(u.Name))).Count();
                
                if (result == 0) return false;
                return true;           
            }
        }

        //Saves the advertisements
        public void SavePost(Post p, String name)
        {
            using (var db = new db())
            {
                var result = db.Users.Where(x => x.Name.Equals(name)).Select(x=> new  { Id = x.Id}).ToList();
                int id = -1;
                // Keeps the last matching id; when no user has the name, UserId stays -1.
                foreach (var s in result)
                    id = s.Id;
                p.UserId = id;
                db.Posts.Add(p);
                db.SaveChanges();
            }
        }

        //Gets the list of advertisements a user has
        public List<Post> GetPost(String name)
        {
            using (var db = new db())
            {
                // First throws when no user has this name, so an unknown name raises an exception
                // rather than returning an empty list.
                User user = (from k in db.Users
                         where (k.Name.Equals(name))
                         select k).First();

                List<Post> p = (from k in db.Posts
                                where k.UserId == user.Id
                                select k).ToList();

                return p;
            }
        }

        //Removes a post (advertisement)
        public void RemoveItem(int id)
        {
            using (var db = new db())
            {
                var result = from a in db.Posts
                             where a.Id == id
                             select a;

                Post x = null;
                // Keeps the last post with this id; an unknown id leaves x null and the method
                // returns without saving.
                foreach (Post s in result)
                {
                    x = s;
                }

                if (x == null) return;
                db.Posts.Remove(x);
                db.SaveChanges();
            }
        }

        //Gets all available posts
        public List<Post> GetAllPost()
        {
            using (var db = new db())
            {
                var result = from k in db.Posts
                             select k;

                return result.ToList();
            }
        }

        //Gets posts whose product name contains the given substring
        public List<Post> SearchPost(String name)
        {
            using (db db = new db())
            {
                return db.Posts.Where(x => x.ProductName.Contains(name)).ToList();
            }
        }
    }
}
