/*
 * Serves as the base for the tile and stretch image fill modes, which serialize through abstract
 * core methods and configure a WPF ImageBrush through Apply. ReadOptionalFillModeProperties picks
 * the subclass from the current element name.
 */
using System;
using System.Windows.Media;
using AlroRia.Core.Serialization;

namespace AlroRia.Drawing
{
	public abstract class FillModeProperties : IOfficeXmlSerializable
	{
		internal abstract void ReadXmlCore (ReadContext context);

		internal abstract void WriteXmlCore (WriteContext context);

		public abstract void Apply (ImageBrush brush);

		void IOfficeXmlSerializable.ReadXml (ReadContext context)
		{
			ReadXmlCore (context);
		}

		void IOfficeXmlSerializable.WriteXml (WriteContext context)
		{
			WriteXmlCore (context);
		}

		internal static FillModeProperties ReadOptionalFillModeProperties (ReadContext context)
		{
			switch (context.ReaderLocalName) {
			// A null element name returns null with nothing read, while an unrecognised name
			// throws NotSupportedException carrying that name.
			case null:
				return null;
			case "tile":
				var tile = new TileModeProperties ();
				tile.ReadXmlCore (context);
				return tile;
			case "stretch":
				var stretch = new StretchModeProperties ();
				stretch.ReadXmlCore (context);
				return stretch;
			default:
				throw new NotSupportedException (context.ReaderLocalName);
			}
		}
	}
}
