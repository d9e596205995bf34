/*
 * Holds a depth value Z and maps it to the optional "z" attribute of a "flatTx" element. Each read
 * and write converts between the stored double and an EMU integer, using 0 as the default.
 */
using AlroRia.Core;
using AlroRia.Core.Serialization;
using AlroRia.Drawing.Internals;

namespace AlroRia.Drawing
{
	public class FlatText :IOfficeXmlSerializable
	{
		double _z;		public double Z {
			get { return _z; }
			set { _z = value; }
		}

		void IOfficeXmlSerializable.ReadXml (ReadContext context)
		{
			using (var child = context.Read ("flatTx")) {
				this.Z = EmuConverter.FromEmu (child.GetOptionalInteger64 ("z", 0));
			}
		}

		void IOfficeXmlSerializable.WriteXml (WriteContext context)
		{
			using (var child = context.Write ("flatTx")) {
				child.SetOptionalInteger64 ("z", EmuConverter.ToEmu (this.Z), 0);
			}
		}
	}
}
