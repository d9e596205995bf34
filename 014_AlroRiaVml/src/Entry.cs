/*
 * Serializes an unqualified entry element with two optional integers, new and old. Both are kept
 * as int? so that absent values stay null.
 */
using AlroRia.Core.Serialization; 

namespace AlroRia.Vml
{
    class Entry:IOfficeXmlSerializable 
    {
        private int? _new;
        /// <summary>
        /// Both fields are read and written in the same order, new before old.
        /// </summary>
        private int? _old;

        public void ReadXml(ReadContext context)
        {
            using (var r = context.Read("entry"))
            {
                _new = r.GetOptionalInteger("new");
                _old = r.GetOptionalInteger("old"); 
            }
        }

        public void WriteXml(WriteContext context)
        {
            using (var w = context.Write("entry"))
            {
                w.SetOptionalInteger("new", _new);
                w.SetOptionalInteger("old", _old); 
            }
        }
    }
}
