/*
 * Reads and writes a VML "group" element: its core and shape attribute sets, then its child
 * elements. ReadGroupItem picks the element type for each child from its local name and recurses
 * for nested groups. Children are kept in Elements in the order they were read and written back in
 * that order.
 */
using System.Collections.Generic;
using AlroRia.Core.Serialization;
using AlroRia.Vml.Serialization;

namespace AlroRia.Vml
{
	internal class Group : IOfficeXmlSerializable
	{
		internal const string xmlName = "group";

		/// <summary>
		/// Created on first access, so ReadXml and WriteXml never see a null attribute set.
		/// </summary>
		internal AllCoreAttributes AllCoreAttributes
		{
			get
			{
				if (_allCore == null) _allCore = new AllCoreAttributes();
				return _allCore;
			}
		}

		internal AllShapeAttributes AllShapeAttributes
		{
			get
			{
				if (_allShape == null) _allShape = new AllShapeAttributes();
				return _allShape;
			}
		}

		public void ReadXml(ReadContext context)
		{
			// The reading context is moved to the VML namespace before the group element is
			// opened.
			ReadContext ctx = context.SwitchNamespace(VmlConstants.VmlNamespaceUri, false);
			using (ReadContext s = ctx.Read(xmlName))
			{
				AllCoreAttributes.ReadXml(s);
				AllShapeAttributes.ReadXml(s);

				// ReadGroupItem returns null only when the reader has no current element name and
				// throws for any name it cannot place, so the inner loop ends only when the
				// children run out, and the outer loop then ends as well.
				while (s.ReaderLocalName != null)
				{
					IOfficeXmlSerializable item = ReadGroupItem(s);
					while (item != null)
					{
						Elements.Add(item);
						item = ReadGroupItem(s);
					}
				}
			}
		}

		public void WriteXml(WriteContext context)
		{
			// Writing is switched to the VML namespace, matching the namespace used when reading.
			WriteContext ctx = context.Switch(VmlConstants.VmlNamespace);
			using (WriteContext s = ctx.Write(xmlName))
			{
				AllCoreAttributes.WriteXml(s);
				AllShapeAttributes.WriteXml(s);

				s.WriteElements(Elements);
			}
		}

		/// <summary>
		/// Returns null when there is no current element; otherwise it reads the element as the
		/// type matched by its local name, so a nested "group" recurses into Group.ReadXml.
		/// </summary>
		internal static IOfficeXmlSerializable ReadGroupItem(ReadContext context)
		{
			if (context.ReaderLocalName == null) return null;
			switch (context.ReaderLocalName)
			{
				case xmlName: return context.ReadElement<Group>();
				case "shape": return context.ReadElement<Shape>();
				case "shapetype": return context.ReadElement<ShapeType>();

				case "arc": return context.ReadElement<Arc>();
				case "curve": return context.ReadElement<Curve>();
				case "image": return context.ReadElement<Image>();
				case "line": return context.ReadElement<Line>();
				case "oval": return context.ReadElement<Oval>();
				case "polyline": return context.ReadElement<Polyline>();
				case "rect": return context.ReadElement<Rect>();
				case "roundrect": return context.ReadElement<RoundRect>();
				case "diagram": return context.ReadElement<Drawing.Diagram>();
				default:
					// Any other name is handed to ReadShapeElement. When that returns a value,
					// that value is returned; otherwise a NotImplementedException naming the element is
					// thrown.
					ShapeElement shape = ShapeElement.ReadShapeElement(context);
					if (shape != null) return shape;
					break;
			}
			throw new System.NotImplementedException(context.ReaderLocalName);
		}

		private AllCoreAttributes _allCore;

		private AllShapeAttributes _allShape;

		/// <summary>
		/// Filled by ReadXml and passed as a whole to WriteElements, so the child order is
		/// preserved between reading and writing.
		/// </summary>
		private List<IOfficeXmlSerializable> Elements = new List<IOfficeXmlSerializable>();
	}
}
