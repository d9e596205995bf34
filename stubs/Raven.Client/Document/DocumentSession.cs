// Stands in for the RavenDB client's document session: Store keeps the entity under the id its
// convention gives, SaveChanges writes the kept entities, Query reads every saved document of a type.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace Raven.Client.Document
{
    class DocumentSession : IDocumentSession
    {
        readonly DocumentStore _store;
        readonly Dictionary<string, object> _pending = new Dictionary<string, object>();

        internal DocumentSession(DocumentStore store)
        {
            _store = store;
        }

        string Folder(Type type)
        {
            return Path.Combine(_store.DatabaseFolder, type.Name);
        }

        /// <summary>
        /// Keys the entity by a generated id but never sets the entity's Id property, unlike the
        /// RavenDB session, which writes the id into that property.
        /// </summary>
        public void Store(object entity)
        {
            _pending[_store.Conventions.GenerateId(_store.DefaultDatabase, _store, entity)] = entity;
        }

        public void SaveChanges()
        {
            foreach (var document in _pending)
            {
                string folder = Folder(document.Value.GetType());
                Directory.CreateDirectory(folder);
                File.WriteAllText(Path.Combine(folder, Uri.EscapeDataString(document.Key) + ".json"), JsonConvert.SerializeObject(document.Value));
            }
            _pending.Clear();
        }

        public IQueryable<T> Query<T>()
        {
            string folder = Folder(typeof(T));
            if (!Directory.Exists(folder))
                return Enumerable.Empty<T>().AsQueryable();
            return Directory.GetFiles(folder, "*.json").Select(file => JsonConvert.DeserializeObject<T>(File.ReadAllText(file))).ToList().AsQueryable();
        }

        public void Dispose()
        {
        }
    }
}
