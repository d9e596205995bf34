// Stands in for Raven.Client.Document.DocumentStore of the RavenDB client. No server is called: the
// Url is kept but unused, and documents are JSON files under the folder named by the appSettings key
// "Raven/DataDir" (default "RavenData" beside the program), one subfolder per database and type.
using System;
using System.Configuration;
using System.IO;

namespace Raven.Client.Document
{
    public class DocumentStore : IDocumentStore
    {
        public string Url { get; set; }
        public string DefaultDatabase { get; set; }
        public DocumentConvention Conventions { get; } = new DocumentConvention();
        internal string DatabaseFolder { get; private set; }

        public IDocumentStore Initialize()
        {
            string dataDir = ConfigurationManager.AppSettings["Raven/DataDir"] ?? "RavenData";
            DatabaseFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, dataDir, DefaultDatabase ?? "Default");
            Directory.CreateDirectory(DatabaseFolder);
            return this;
        }

        public IDocumentSession OpenSession()
        {
            if (DatabaseFolder == null)
                throw new InvalidOperationException("You cannot open a session before initialising the document store.");
            return new DocumentSession(this);
        }
    }
}
