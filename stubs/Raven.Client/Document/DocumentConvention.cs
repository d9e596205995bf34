// Stands in for Raven.Client.Document.DocumentConvention of the RavenDB client: per-type id conventions.
using System;
using System.Collections.Generic;

namespace Raven.Client.Document
{
    public class DocumentConvention
    {
        readonly Dictionary<Type, Func<string, object, object, string>> _idConventions = new Dictionary<Type, Func<string, object, object, string>>();

        /// <summary>The function gets the database name, the store and the entity, and gives the document id.</summary>
        public DocumentConvention RegisterIdConvention<TEntity>(Func<string, object, TEntity, string> convention)
        {
            _idConventions[typeof(TEntity)] = (database, commands, entity) => convention(database, commands, (TEntity)entity);
            return this;
        }

        /// <summary>Without a registered convention the id is the type name and a new Guid.</summary>
        internal string GenerateId(string database, object commands, object entity)
        {
            Func<string, object, object, string> convention;
            return _idConventions.TryGetValue(entity.GetType(), out convention)
                ? convention(database, commands, entity)
                : entity.GetType().Name + "/" + Guid.NewGuid();
        }
    }
}
