/*
 * One account row with a numeric Id and the Name and Password strings.
 */
using System;

namespace MvcApplication1.Models
{
    public class User
    {
        public int Id { get; set; }
        public String Name { get; set; }
        public String Password { get; set; }
    }
}
