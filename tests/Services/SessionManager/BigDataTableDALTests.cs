/*
 * Checks that GetOrCreate stores a table document under its table name the first time. On a later
 * call with the same name it hands back the stored document instead of the one passed in, and
 * GetTableDocument returns null for an unknown name.
 */
using System;
using System.Collections.Generic;
using AlroRia.Spreadsheet.Formats.JsonStructures;
using EvriMex.SessionManager;
using Xunit;

namespace AlroRia.Tests
{
    // Writes to the table store CodeSessionTests reads, so the two run one at a time.
    [Collection("Table store")]
    public class BigDataTableDALTests
    {
        static JsonTableDocument Document(string name, string fieldType)
        {
            var field = new JsonTableField { Id = "A", Type = fieldType };
            return new JsonTableDocument { CurrentTable = new JsonTable { Name = name, TableFields = new List<JsonTableField> { field } } };
        }

        [Fact]
        public void GetOrCreateStoresNewTableAndReturnsStoredOneForSameName()
        {
            // A fresh GUID in the name keeps each run from meeting a table that an earlier run
            // left in the store.
            string name = "T" + Guid.NewGuid().ToString("N");
            var created = Document(name, "number");
            Assert.Same(created, new BigDataTableDAL().GetOrCreate(created));

            // This second document's field type differs from the stored one, so reading number
            // back shows that the stored document was returned.
            var stored = new BigDataTableDAL().GetOrCreate(Document(name, "date"));
            Assert.Equal(name, stored.CurrentTable.Name);
            Assert.Equal("number", stored.CurrentTable.TableFields[0].Type);
            Assert.Null(new BigDataTableDAL().GetTableDocument(name + "x"));
        }
    }
}
