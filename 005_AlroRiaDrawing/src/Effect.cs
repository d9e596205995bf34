using AlroRia.Core.Serialization;

namespace AlroRia.Drawing
{
	/// <summary>
	/// Base of the effects: each subclass reads and writes its own element.
	/// </summary>
	public abstract class Effect : IOfficeXmlSerializable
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

		/// <summary>
		/// Picks the effect from the current element name; any other name returns null without
		/// reading, which ends an effect container's list.
		/// </summary>
		internal static Effect ReadOptionalEffect (ReadContext context)
		{
			Effect e;
			switch (context.ReaderLocalName) {
			case "blur": e = new BlurEffect (); break;
			case "cont": e = new EffectContainer (); break;
			case "duotone": e = new DuotoneEffect (); break;
			case "effect": e = new EffectReference (); break;
			case "fill": e = new FillEffect (); break;
			case "fillOverlay": e = new FillOverlayEffect (); break;
			case "glow": e = new GlowEffect (); break;
			case "innerShdw": e = new InnerShadowEffect (); break;
			case "outerShdw": e = new OuterShadowEffect (); break;
			case "prstShdw": e = new PresetShadowEffect (); break;
			case "reflection": e = new ReflectionEffect (); break;
			case "softEdge": e = new SoftEdgesEffect (); break;
			default: return null;
			}
			e.ReadXmlCore (context);
			return e;
		}
	}
}
