/*
 * Holds one dash length and one space length as integers and maps them to the "d" and "sp"
 * attributes of a "ds" element, reading and writing both in the same order.
 */
using System.Windows.Media;
using AlroRia.Core.Serialization;

namespace AlroRia.Drawing
{
	public class DashStop : IOfficeXmlSerializable
	{
		int d, sp;

		public int Length
		{
			get { return d; } set { d = value; }
		}

		public int SpaceLength
		{
			get { return sp; } set { sp = value; }
		}

		void IOfficeXmlSerializable.ReadXml (ReadContext context)
		{
			using (var child = context.Read ("ds"))
			{
				Length = child.GetInteger ("d");
				SpaceLength = child.GetInteger ("sp");
			}
		}

		void IOfficeXmlSerializable.WriteXml (WriteContext context)
		{
			using (var child = context.Write ("ds"))
			{
				child.SetInteger ("d", Length);
				child.SetInteger ("sp", SpaceLength);
			}
		}
	}
}
