/*
 * Represents a group of shapes that is read from and written to a named XML element, holding
 * non-visual properties, group properties and a list of child items. Reading takes the two
 * property elements first and then asks the context's shape reader for children until it returns
 * null. Child shapes are then converted from the group's child coordinate space into the group's
 * own space, scaled by Size over ChildSize. Writing reverses that conversion on each shape only
 * for the duration of its write, so the in-memory values stay in group space.
 */
using System.Collections.Generic;
using AlroRia.Core.Serialization;

namespace AlroRia.Drawing
{
    public class GroupShape : IAnchored, IOfficeXmlSerializable, IOfficeXmlSerializableAs
    {
        private GroupShapeProperties grpSpPr;
        private GroupShapeNonVisual nvGrpSpPr;
        #region properites
        internal GroupShapeNonVisual GroupShapeNonVisual
        {
            get
            {
                return this.nvGrpSpPr;
            }
            set
            {
                this.nvGrpSpPr = value;
            }
        }
        public GroupShapeProperties GroupShapeProperties
        {
            get
            {
                return this.grpSpPr;
            }
            set
            {
                this.grpSpPr = value;
            }
        }
        /// <summary>
        /// Child items in document order; read appends to this list and write emits it in the same
        /// order.
        /// </summary>
        private List<IOfficeXmlSerializable> items = new List<IOfficeXmlSerializable>();
        public List<IOfficeXmlSerializable> Items
        {
            get
            {
                return this.items;
            }
        }

        #endregion

        #region IOfficeXmlSerializable 
        /// <summary>
        /// Reads a "grpSp" element; the body matches ReadXmlAs, so changes to one must be made to
        /// the other.
        /// </summary>
        void IOfficeXmlSerializable.ReadXml(ReadContext context)
        {
            using (ReadContext rc = context.Read("grpSp"))
            {
                this.GroupShapeNonVisual = rc.ReadElement<GroupShapeNonVisual>();
                this.GroupShapeProperties = rc.ReadElement<GroupShapeProperties>();
                //read shape
                IOfficeXmlSerializable item = rc.GetData<IShapeReader>().ReadContent(rc);
                while (item!=null)
                {
                    this.Items.Add(item);
                    item = rc.GetData<IShapeReader>().ReadContent(rc);
                }
                // Conversion runs only after every child is read, and only for ShapeBase items;
                // other items keep their coordinates as read.
                foreach (IOfficeXmlSerializable o in this.Items)
                {
                    if (o is ShapeBase)
                    {
                        ShapeBase shape = (ShapeBase)o;
                        // Example: group Size.Width 200 and ChildSize.Width 100 give a factor of
                        // 2, so a child width of 40 becomes 80.
                        shape.ShapeProperties.SafeXfrm.Size.Width *= this.GroupShapeProperties.Transform.Size.Width / this.GroupShapeProperties.Transform.ChildSize.Width;  
                        shape.ShapeProperties.SafeXfrm.Size.Height *= this.GroupShapeProperties.Transform.Size.Height / this.GroupShapeProperties.Transform.ChildSize.Height;
                        // The child offset is made relative to ChildOffset before scaling; with
                        // ChildOffset.X 50 and the factor 2, an offset of 150 becomes (150-50)*2 =
                        // 200. The group's own Offset is not added.
                        shape.ShapeProperties.SafeXfrm.Offset.X= (shape.ShapeProperties.SafeXfrm.Offset.X- this.GroupShapeProperties.Transform.ChildOffset.X)*this.GroupShapeProperties.Transform.Size.Width / this.GroupShapeProperties.Transform.ChildSize.Width;
                        shape.ShapeProperties.SafeXfrm.Offset.Y = (shape.ShapeProperties.SafeXfrm.Offset.Y - this.GroupShapeProperties.Transform.ChildOffset.Y) * this.GroupShapeProperties.Transform.Size.Height / this.GroupShapeProperties.Transform.ChildSize.Height;
                    }
                }
            }
        }
        /// <summary>
        /// Writes the non-visual part, the group properties and then each child, which is the order
        /// the read expects.
        /// </summary>
        void IOfficeXmlSerializable.WriteXml(WriteContext context)
        {
            using (WriteContext ctx = context.Write("grpSp"))
            {
                ctx.WriteElement(this.GroupShapeNonVisual);
                ctx.WriteElement(this.GroupShapeProperties);
                foreach (IOfficeXmlSerializable o in this.Items)
                    this.WriteItem(ctx, o);
            }

        }
        /// <summary>
        /// Same as ReadXml except that the element name comes from the caller.
        /// </summary>
        void IOfficeXmlSerializableAs.ReadXmlAs(string name, ReadContext context)
        {
            using (ReadContext rc = context.Read(name))
            {
                this.GroupShapeNonVisual = rc.ReadElement<GroupShapeNonVisual>();
                this.GroupShapeProperties = rc.ReadElement<GroupShapeProperties>();
                //read shape
                IOfficeXmlSerializable item = rc.GetData<IShapeReader>().ReadContent(rc);
                while (item != null)
                {
                    this.Items.Add(item);
                    item = rc.GetData<IShapeReader>().ReadContent(rc);
                }
                foreach (IOfficeXmlSerializable o in this.Items)
                {
                    if (o is ShapeBase)
                    {
                        ShapeBase shape = (ShapeBase)o;
                        shape.ShapeProperties.SafeXfrm.Size.Width *= this.GroupShapeProperties.Transform.Size.Width / this.GroupShapeProperties.Transform.ChildSize.Width;
                        shape.ShapeProperties.SafeXfrm.Size.Height *= this.GroupShapeProperties.Transform.Size.Height / this.GroupShapeProperties.Transform.ChildSize.Height;
                        shape.ShapeProperties.SafeXfrm.Offset.X = (shape.ShapeProperties.SafeXfrm.Offset.X - this.GroupShapeProperties.Transform.ChildOffset.X) * this.GroupShapeProperties.Transform.Size.Width / this.GroupShapeProperties.Transform.ChildSize.Width;
                        shape.ShapeProperties.SafeXfrm.Offset.Y = (shape.ShapeProperties.SafeXfrm.Offset.Y - this.GroupShapeProperties.Transform.ChildOffset.Y) * this.GroupShapeProperties.Transform.Size.Height / this.GroupShapeProperties.Transform.ChildSize.Height;
                    }
                }
            }
        }
        /// <summary>
        /// Same as WriteXml except that the element name comes from the caller.
        /// </summary>
        void IOfficeXmlSerializableAs.WriteXmlAs(string name, WriteContext context)
        {
            using (WriteContext ctx = context.Write(name))
            {
                ctx.WriteElement(this.GroupShapeNonVisual);
                ctx.WriteElement(this.GroupShapeProperties);
                foreach (IOfficeXmlSerializable o in this.Items)
                    this.WriteItem(ctx, o);
            }
        }
        #endregion

        /// <summary>
        /// Writes a child, mapping a ShapeBase back into the group's child coordinate space for
        /// the duration of the write.
        /// </summary>
        private void WriteItem(WriteContext ctx, IOfficeXmlSerializable o)
        {
            ShapeBase shape = o as ShapeBase;
            // Items that are not shapes, or a group without a transform, are written unchanged.
            if (shape == null || this.GroupShapeProperties == null || this.GroupShapeProperties.Transform == null)
            {
                ctx.WriteElement(o);
                return;
            }
            var t = this.GroupShapeProperties.Transform;
            var xfrm = shape.ShapeProperties.SafeXfrm;
            // The original group-space values are saved so the finally block can restore them.
            var w = xfrm.Size.Width;
            var h = xfrm.Size.Height;
            var x = xfrm.Offset.X;
            var y = xfrm.Offset.Y;
            xfrm.Size.Width *= t.ChildSize.Width / t.Size.Width;
            xfrm.Size.Height *= t.ChildSize.Height / t.Size.Height;
            // Inverse of the read mapping: 200*100/200 + 50 gives back the child offset of 150.
            xfrm.Offset.X = x * t.ChildSize.Width / t.Size.Width + t.ChildOffset.X;
            xfrm.Offset.Y = y * t.ChildSize.Height / t.Size.Height + t.ChildOffset.Y;
            // The finally block restores the group-space values even when the write throws.
            try
            {
                ctx.WriteElement(o);
            }
            finally
            {
                xfrm.Size.Width = w;
                xfrm.Size.Height = h;
                xfrm.Offset.X = x;
                xfrm.Offset.Y = y;
            }
        }
    }
}
