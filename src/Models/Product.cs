/*
 * Plain data class holding a product's integer Id and its Name.
 */
using System;
using System.Web;

namespace MvcApplication1.Models
{
    public class Product
    {
        public int Id { get; set; }
        public String Name { get; set; }
    }
}
