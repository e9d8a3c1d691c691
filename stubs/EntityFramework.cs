// Stand-in for Entity Framework 6 and its SQL Server, which cannot run here.
// Each DbSet property of a context holds its rows in one file, App_Data/NAME.xml (the DataDirectory).
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Xml.Serialization;

namespace System.Data.Entity
{
    public class DbContext : IDisposable
    {
        IEnumerable<PropertyInfo> Sets
        {
            get { return GetType().GetProperties().Where(p => typeof(IStoredSet).IsAssignableFrom(p.PropertyType)); }
        }

        public DbContext()
        {
            string dir = (string)AppDomain.CurrentDomain.GetData("DataDirectory");
            foreach (var p in Sets)
                p.SetValue(this, Activator.CreateInstance(p.PropertyType, Path.Combine(dir, p.Name + ".xml")));
        }

        public int SaveChanges()
        {
            foreach (var p in Sets)
                ((IStoredSet)p.GetValue(this)).Save();
            // This stub always returns 0, while Entity Framework 6 returns the number of state
            // entries written to the database.
            return 0;
        }

        public void Dispose() { }
    }

    interface IStoredSet { void Save(); }

    public class DbSet<T> : IQueryable<T>, IStoredSet
    {
        readonly string file;
        readonly List<T> rows = new List<T>();
        readonly IQueryable<T> query;
        readonly XmlSerializer xml = new XmlSerializer(typeof(List<T>));

        public DbSet(string file)
        {
            this.file = file;
            if (File.Exists(file))
                using (var s = File.OpenRead(file))
                    rows = (List<T>)xml.Deserialize(s);
            query = rows.AsQueryable();
        }

        void IStoredSet.Save()
        {
            using (var s = File.Create(file))
                xml.Serialize(s, rows);
        }

        /// <summary>
        /// Add only appends to the list and assigns no key, while Entity Framework fills in an
        /// identity Id on SaveChanges.
        /// </summary>
        public T Add(T entity) { rows.Add(entity); return entity; }
        public T Remove(T entity) { rows.Remove(entity); return entity; }

        public Type ElementType { get { return typeof(T); } }
        public Expression Expression { get { return query.Expression; } }
        public IQueryProvider Provider { get { return query.Provider; } }
        public IEnumerator<T> GetEnumerator() { return rows.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return rows.GetEnumerator(); }
    }
}
