// Stands in for Raven.Client.IDocumentStore of the RavenDB client: the members BigDataTableDAL calls.
using Raven.Client.Document;

namespace Raven.Client
{
    public interface IDocumentStore
    {
        DocumentConvention Conventions { get; }
        IDocumentStore Initialize();
        IDocumentSession OpenSession();
    }
}
