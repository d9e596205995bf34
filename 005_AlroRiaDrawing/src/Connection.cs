using AlroRia.Core.Serialization;

namespace AlroRia.Drawing
{
    /// <summary>
    /// Where a connector end is attached ("stCxn", "endCxn"): the id of the shape and the index of
    /// its connection site.
    /// </summary>
    public class Connection : IOfficeXmlSerializableAs
    {
        private uint id;
        private uint idx;

        public uint Id { get { return id; } set { id = value; } }
        public uint Index { get { return idx; } set { idx = value; } }

        void IOfficeXmlSerializableAs.ReadXmlAs(string name, ReadContext context)
        {
            using (ReadContext c = context.Read(name))
            {
                Id = c.GetOptionalUInteger("id", 0);
                Index = c.GetOptionalUInteger("idx", 0);
            }
        }

        void IOfficeXmlSerializableAs.WriteXmlAs(string name, WriteContext context)
        {
            using (WriteContext c = context.Write(name))
            {
                c.SetInteger("id", Id);
                c.SetInteger("idx", Index);
            }
        }
    }
}
