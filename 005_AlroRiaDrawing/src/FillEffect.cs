/*
 * Wraps fill properties as an effect inside a "fill" element. Reading chooses the fill kind
 * through FillProperties.ReadFillProperties, and writing emits Properties through WriteElement.
 */
using System.Windows.Media;
using AlroRia.Core;
using AlroRia.Core.Serialization;

namespace AlroRia.Drawing
{
	public class FillEffect : Effect
	{
		FillProperties properties;		public FillProperties Properties {
			get { return properties; }
			set { properties = value; }
		}

		internal override void ReadXmlCore (ReadContext context)
		{
			using (var child = context.Read ("fill"))
				Properties = FillProperties.ReadFillProperties (child);
		}

		internal override void WriteXmlCore (WriteContext context)
		{
			using (var child = context.Write ("fill"))
				child.WriteElement (Properties);
		}
	}
}
