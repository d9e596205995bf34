/*
 * Holds a blend mode and fill properties and maps them to a "fillOverlay" element. The blend mode
 * is the "blend" attribute and is read before the fill child, whose kind
 * FillProperties.ReadFillProperties chooses; writing emits the two in the same order.
 */
using System.Windows.Media;
using AlroRia.Core;
using AlroRia.Core.Serialization;

namespace AlroRia.Drawing
{
	public class FillOverlayEffect : Effect
	{
		BlendMode blend;		public BlendMode Blend {
			get { return blend; }
			set { blend = value; }
		}

		FillProperties fillProperties;		public FillProperties FillProperties {
			get { return fillProperties; }
			set { fillProperties = value; }
		}
			
		internal override void ReadXmlCore (ReadContext context)
		{
			using (var child = context.Read ("fillOverlay"))
			{
				Blend = child.GetEnum<BlendMode> ("blend");
				FillProperties = FillProperties.ReadFillProperties (child);
			}
		}

		internal override void WriteXmlCore (WriteContext context)
		{
			using (var child = context.Write ("fillOverlay"))
			{
				child.SetEnum<BlendMode> ("blend", Blend);
				child.WriteElement (FillProperties);
			}
		}
	}
}
