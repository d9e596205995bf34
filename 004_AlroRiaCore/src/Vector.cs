/*
 * Reads and writes a vector element in the variant-types namespace: a size and a base type, then a
 * sequence of items, each handled by Variant.ReadItem and Variant.WriteItem. On write the size is
 * always the item count, and VectorBaseType has a single member, Variant.
 */
using AlroRia.Core.Serialization;
using System.Windows;
using System.Collections.Generic;
using System.Windows.Controls;
using System;

namespace AlroRia.Core
{
    public enum VectorBaseType
    {
        Variant,
    }

    class Vector : IOfficeXmlSerializable
    {
        public void ReadXml(ReadContext context)
        {
            using (var r = context.Read(OfficeConstants.VariantNamespace + "vector"))
            {
                var size = r.GetInteger("size");
                _baseType = r.GetEnum<VectorBaseType>("baseType");
                // Reads items until the reader reports no further element name, relying on each
                // ReadItem call to consume the element it is on.
                while (r.ReaderLocalName != null)
                {
                    _items.Add(Variant.ReadItem(r));
                }
            }
        }

        public void WriteXml(WriteContext context)
        {
            using (var w = context.Write(OfficeConstants.VariantNamespace + "vector"))
            {
                w.SetInteger("size", _items.Count);
                w.SetEnum<VectorBaseType>("baseType", _baseType);
                foreach (var item in _items)
                {
                    Variant.WriteItem(item, w);
                }
            }
        }

        private List<object> _items = new List<object>();
        private VectorBaseType _baseType;
    }
}
