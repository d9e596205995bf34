// Stands in for Raven.Client.IDocumentSession of the RavenDB client: the members BigDataTableDAL calls.
using System;
using System.Linq;

namespace Raven.Client
{
    public interface IDocumentSession : IDisposable
    {
        void Store(object entity);
        void SaveChanges();
        IQueryable<T> Query<T>();
    }
}
