/*
 * Adds value-axis settings to the shared Axis data: cross-between mode, major and minor unit, and
 * display units. These are serialized as a "valAx" element. ReadXmlCore and WriteXmlCore first
 * handle the base axis children through ReadXmlBase and WriteXmlBase, then this type's own
 * children in a fixed order. Each setter calls notifyPropertyChanged with the property's name, so
 * the assignments made during a read also raise notifications.
 */
using AlroRia.Core.Serialization;
using AlroRia.Drawing;

namespace AlroRia.Chart
{
	public class ValueAxis : Axis
	{
		private const string name = "valAx";

		#region Private Member Variables

		/// <summary>
		/// These nullable fields let a missing element stay distinct from a set value such as 0.
		/// </summary>
		private CrossBetween? _crossBetween;
		private DisplayUnits _dispUnits;
		private double? _majorUnit;
		private double? _minorUnit;

		#endregion Private Member Variables

		public DisplayUnits DisplayUnits { get { return _dispUnits; } set { _dispUnits = value; notifyPropertyChanged("DisplayUnits"); } }

		public CrossBetween? CrossBetween { get { return _crossBetween; } set { _crossBetween = value; notifyPropertyChanged("CrossBetween"); } }
		public double? MajorUnit { get { return _majorUnit; } set { _majorUnit = value; notifyPropertyChanged("MajorUnit"); } }

		public double? MinorUnit { get { return _minorUnit; } set { _minorUnit = value; notifyPropertyChanged("MinorUnit"); } }

		internal override void ReadXmlCore(ReadContext context)
		{
			using (ReadContext childcontext = context.Read(name))
			{
				// The base children are read first so that they come before the value-axis
				// children, matching the order that WriteXmlCore writes.
				ReadXmlBase(childcontext);

				this.CrossBetween = childcontext.ReadOptionalElementEnumAttribute<CrossBetween>("crossBetween", "val");
				this.MajorUnit = childcontext.ReadOptionalElementDoubleAttribute("majorUnit", "val");
				this.MinorUnit = childcontext.ReadOptionalElementDoubleAttribute("minorUnit", "val");

				this.DisplayUnits = childcontext.ReadOptionalElement<DisplayUnits>("dispUnits");

				childcontext.WarnIf("crtExt");
			}
		}

		internal override void WriteXmlCore(WriteContext context)
		{
			using (WriteContext childcontext = context.Write(name))
			{
				// The base children are written first, then crossBetween, majorUnit, minorUnit and
				// dispUnits, in the same order ReadXmlCore reads them.
				WriteXmlBase(childcontext);

				childcontext.WriteOptionalElementEnumAttribute("crossBetween", this.CrossBetween);
				childcontext.WriteOptionalElementDoubleAttribute("majorUnit", MajorUnit);
				childcontext.WriteOptionalElementDoubleAttribute("minorUnit", MinorUnit);

				childcontext.WriteOptionalElement(this.DisplayUnits);

				childcontext.WarnIf("extstuff");
			}
		}
	}
}
