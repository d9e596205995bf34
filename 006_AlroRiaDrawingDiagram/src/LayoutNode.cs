/*
 * Maps a layoutNode XML element to and from this object: ReadXml takes four attributes and the
 * child elements into fields, and WriteXml writes them back under the same names. Each attribute
 * uses the same default on both sides, so a missing attribute reads back as that default.
 */
#region Using
using System.Collections.Generic;
using AlroRia.Core.Serialization;
#endregion

namespace AlroRia.Drawing.Diagram
{
    /// <summary>
    /// layout definition
    /// </summary>
    internal class LayoutNode : IOfficeXmlSerializable
    {
        #region Members
        private string _name;
        private string _styleLbl;
        private ChildOrderType _chOrder;
        private string _moveWith;
        /// <summary>
        /// Created with the object, so it is never null; it holds the layoutNode's child elements
        /// in document order.
        /// </summary>
        private List<IOfficeXmlSerializable> _items = new List<IOfficeXmlSerializable>();

        #endregion

        #region IOfficeXmlSerializable 接口实现

        #region void ReadXml(ReadContext context)
        /// <summary>
        /// 从 xml 中加载对象的值。 
        /// </summary>
        /// <param name="context"></param>
        public void ReadXml(ReadContext context)
        {
            using (ReadContext c = context.Read("layoutNode"))
            {
                _name = c.GetOptionalString("name", string.Empty);
                _styleLbl = c.GetOptionalString("styleLbl", string.Empty);
                _chOrder = c.GetOptionalEnum<ChildOrderType>("chOrder", ChildOrderType.Bottom);
                _moveWith = c.GetOptionalString("moveWith", string.Empty);
                // Cleared first so that calling ReadXml again replaces the earlier children
                // instead of appending to them.
                _items.Clear();
                _items.AddRange(ReaderHelper.ReadItems(c));
            }
        }
        #endregion

        #region void WriteXml(WriteContext context)
        /// <summary>
        /// 将对象的值写入到 xml
        /// </summary>
        /// <param name="context"></param>
        public void WriteXml(WriteContext context)
        {
            using (WriteContext c = context.Write("layoutNode"))
            {
                c.SetOptionalString("name", this._name, string.Empty);
                c.SetOptionalString("styleLbl", this._styleLbl, string.Empty);
                // The Bottom default must stay the same as the one in ReadXml for values to
                // survive a round trip.
                c.SetOptionalEnum<ChildOrderType>("chOrder", this._chOrder, ChildOrderType.Bottom);
                c.SetOptionalString("moveWith", this._moveWith, string.Empty);
                // Child elements are written after the attributes, in list order.
                c.WriteElements<IOfficeXmlSerializable>(_items);
            }
        }
        #endregion

        #endregion
    }
}
