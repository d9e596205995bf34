/*
 * Stores and finds table description documents in a RavenDB document database. The constructor
 * points a document store at a fixed server and database, then initializes it. Initialization also
 * registers how ids are built for stored table documents. GetOrCreate uses GetTableDocument to
 * look a table up by name, and stores the given document only when no match is found.
 */
using AlroRia.Spreadsheet.Formats.JsonStructures;
using Raven.Client;
using Raven.Client.Document;
using System.Linq;

namespace EvriMex.SessionManager
{
    public class BigDataTableDAL
    {
        #region Fields
        IDocumentStore dbStore;
        #endregion

        #region ctor
        public BigDataTableDAL()
        {
            dbStore = new DocumentStore { Url = "http://ravenDB.tablestore.example", DefaultDatabase = "EvriMexsBigDataTable" };
            Initialize();
        }
        #endregion

        #region public  methods

        public void Initialize()
        {
            dbStore.Initialize();
            // Ids are built from the table name and the public flag. For example, a public table
            // named Sales is stored as "tables/Sales/True", because the bool is turned into text
            // as True or False.
            dbStore.Conventions.RegisterIdConvention<JsonTableDocument>((dbname, dbCommand, jsonTableDocument) =>
                "tables/" + jsonTableDocument.CurrentTable.Name + "/"+jsonTableDocument.CurrentTable.IsPublic);
        }

        public JsonTableDocument GetOrCreate(JsonTableDocument tableDocument)
        {
            using (IDocumentSession session = dbStore.OpenSession())
            {
                // The match is on table name only. If a document is found, it is returned as it is
                // stored, and any other field of the argument, including IsPublic, is ignored.
                JsonTableDocument storedtableDocument = GetTableDocument(tableDocument.CurrentTable.Name);
                if (storedtableDocument == null)
                {
                    session.Store(tableDocument);
                    session.SaveChanges();
                    return tableDocument;
                }
                else
                {
                    return storedtableDocument;
                }
            }
        }

        public JsonTableDocument GetTableDocument(string strTableName)
        {
            var session = dbStore.OpenSession();
            // With several documents of the same name, FirstOrDefault returns only one of them.
            // With none, the result is null, which tells GetOrCreate to store.
            var result = session.Query<JsonTableDocument>().Where(item =>
                       item.CurrentTable.Name == strTableName).FirstOrDefault();
            return result;
        }
        #endregion

    }
}
