using System;

namespace MvcApplication1.Models
{
    //The part of a post that is sent to the pages
    public class tempClass
    {
        public int Id { get; set; }
        public String ProductName { get; set; }
        public String Model { get; set; }
        public int Price { get; set; }
        public String ImagePath { get; set; }
    }
}
