/*
 * Serves as the base for the two forms of effect properties, routing the explicit interface read
 * and write to abstract core methods. ReadEffectProperties picks the subclass from the current
 * element name: "effectLst" gives an EffectList, "effectDag" gives an EffectContainerProperties,
 * and any other name returns null without reading anything.
 */
using System.Windows.Media;
using AlroRia.Core;
using AlroRia.Core.Serialization;

namespace AlroRia.Drawing
{
	public abstract class EffectProperties : IOfficeXmlSerializable
	{
		internal abstract void ReadXmlCore (ReadContext context);

		internal abstract void WriteXmlCore (WriteContext context);

		void IOfficeXmlSerializable.ReadXml (ReadContext context)
		{
			ReadXmlCore (context);
		}

		void IOfficeXmlSerializable.WriteXml (WriteContext context)
		{
			WriteXmlCore (context);
		}

		public static EffectProperties ReadEffectProperties (ReadContext c)
		{
			switch (c.ReaderLocalName) {
			case "effectLst":
				var el = new EffectList ();
				el.ReadXmlCore (c);
				return el;
			case "effectDag":
				var ed = new EffectContainerProperties ();
				ed.ReadXmlCore (c);
				return ed;
			default:
				return null;
			}
		}
	}
}
