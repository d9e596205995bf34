/*
 * Holds one part's raw bytes with its URI, relationship type and content type as plain settable
 * properties, with no validation and null until set.
 */
using System;

namespace AlroRia.Core.Serialization
{
    public class CachedPart
    {
        #region Fields

        private byte[] _data;
        private string _contentType;
        private string _relationshipType;
        private Uri _uri;

        #endregion Fields

        #region Properties

        /// <summary>
        /// The getter and setter pass the array reference straight through, so changing the
        /// returned bytes changes this part's stored data.
        /// </summary>
        public byte[] Data
        {
            get { return _data; }
            set { _data = value; }
        }

        public Uri Uri
        {
            get { return _uri; }
            set { _uri = value; }
        }

        public string RelationshipType
        {
            get { return _relationshipType; }
            set { _relationshipType = value; }
        }

        public string ContentType
        {
            get { return _contentType; }
            set { _contentType = value; }
        }

        #endregion Properties
    }
}
