/*
 * One ad row holding the product name, model, integer price, stored image path and the UserId of
 * its poster.
 */
using System;

namespace MvcApplication1.Models
{
    public class Post
    {
        public int Id { get; set; }
        public String ProductName { get; set; }
        public String Model { get; set; }
        public int Price { get; set; }
        public String ImagePath { get; set; }
        public int UserId { get; set; }
    }
}
