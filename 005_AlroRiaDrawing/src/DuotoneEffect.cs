/*
 * Holds a duotone effect made of two colors, each with its own transfer mode, and maps it to a
 * "duotone" element. The modes are optional attributes and the colors are two child elements.
 */
using System.Windows;
using System.Windows.Media;
using AlroRia.Core;
using AlroRia.Core.Serialization;

namespace AlroRia.Drawing
{
	internal class DuotoneEffect : Effect
	{
		ColorBase color1;		public ColorBase Color1 {
			get { return color1; }
			set { color1 = value; }
		}
		ColorBase color2;		public ColorBase Color2 {
			get { return color2; }
			set { color2 = value; }
		}
		DuotoneTransferMode xfr1;		public DuotoneTransferMode Xfr1 {
			get { return xfr1; }
			set { xfr1 = value; }
		}
		DuotoneTransferMode xfr2;		public DuotoneTransferMode Xfr2 {
			get { return xfr2; }
			set { xfr2 = value; }
		}

		internal override void ReadXmlCore (ReadContext context)
		{
			using (var child = context.Read ("duotone"))
			{
				// A missing xfr1 reads as lin and a missing xfr2 reads as invLin; the writer
				// passes the same defaults.
				Xfr1 = child.GetOptionalEnum<DuotoneTransferMode> ("xfr1", DuotoneTransferMode.lin);
				Xfr2 = child.GetOptionalEnum<DuotoneTransferMode> ("xfr2", DuotoneTransferMode.invLin);
				child.PassAttributes ();
				// The first color child becomes Color1 and the second becomes Color2, so swapping
				// these lines would swap the colors.
				Color1 = ColorBase.ReadColor (child);
				Color2 = ColorBase.ReadColor (child);
			}
		}

		internal override void WriteXmlCore (WriteContext context)
		{
			using (var child = context.Write ("duotone"))
			{
				child.SetOptionalEnum<DuotoneTransferMode> ("xfr1", Xfr1, DuotoneTransferMode.lin);
				child.SetOptionalEnum<DuotoneTransferMode> ("xfr2", Xfr2, DuotoneTransferMode.invLin);
				child.WriteOptionalElement (Color1);
				child.WriteOptionalElement (Color2);
			}
		}

	}
}
