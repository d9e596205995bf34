/*
 * The base for VML shapes. Each subclass opens its own element and handles its own attributes,
 * then calls the content methods here. Those methods handle the shared core and shape attribute
 * sets and the list of child elements.
 */
namespace AlroRia.Vml
{
	using System.Collections.Generic;
	using AlroRia.Core.Serialization;
	using AlroRia.Core;

	abstract class ShapeBase : IOfficeXmlSerializable
	{
		private readonly AllCoreAttributes AllCoreAttributes = new AllCoreAttributes();
		private readonly AllShapeAttributes AllShapeAttributes = new AllShapeAttributes();

		readonly List<ShapeElement> elements = new List<ShapeElement>();

		public abstract void ReadXml(ReadContext context);
		public abstract void WriteXml(WriteContext context);

		internal void ReadXmlContent(ReadContext context)
		{
			// Attributes come first; then the child list is cleared and refilled with the elements
			// ReadShapeElement returns, so a second read replaces the children rather than
			// appending to them.
			this.ReadShapeAttributes(context);

			this.elements.Clear();

			this.elements.AddRange(ReadHelper.ReadMany(() => ShapeElement.ReadShapeElement(context)));
		}

		internal void ReadShapeAttributes(ReadContext context)
		{
			this.AllCoreAttributes.ReadXml(context);
			this.AllShapeAttributes.ReadXml(context);
		}

		internal void WriteXmlContent(WriteContext c)
		{
			this.WriteShapeAttributes(c);
			c.WriteElements(this.elements);
		}

		internal void WriteShapeAttributes(WriteContext c)
		{
			this.AllCoreAttributes.WriteXml(c);
			this.AllShapeAttributes.WriteXml(c);
		}
	}
}
