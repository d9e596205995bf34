using AlroRia.Core.Notification;
using AlroRia.Core.Serialization;

namespace AlroRia.Chart
{
	/// <summary>
	/// The unit the values of an axis are shown in ("dispUnits"): a built-in unit such as
	/// thousands or a custom divisor. The unit label is not kept.
	/// </summary>
	public class DisplayUnits : ViewModelBase, IOfficeXmlSerializable
	{
		private double? _customUnit;

		private BuiltInUnitValue? _builtInUnit;

		private ExtensionElement _extLst;

		public double? CustomUnit
		{
			get { return this._customUnit; }
			set { this._customUnit = value; base.notifyPropertyChanged("CustomUnit"); }
		}

		public BuiltInUnitValue? BuiltInUnit
		{
			get { return this._builtInUnit; }
			set { this._builtInUnit = value; base.notifyPropertyChanged("BuiltInUnit"); }
		}

		// CT_DispUnits
		void IOfficeXmlSerializable.ReadXml(ReadContext context)
		{
			using (ReadContext c = context.Read("dispUnits"))
			{
				this._customUnit = c.ReadOptionalElementDoubleAttribute("custUnit");
				this._builtInUnit = c.ReadOptionalElementEnumAttribute<BuiltInUnitValue>("builtInUnit");
				c.WarnIf("dispUnitsLbl");
				this._extLst = c.ReadOptionalElement<ExtensionElement>("extLst");
			}
		}

		void IOfficeXmlSerializable.WriteXml(WriteContext context)
		{
			using (WriteContext c = context.Write("dispUnits"))
			{
				c.WriteOptionalElementDoubleAttribute("custUnit", this._customUnit);
				c.WriteOptionalElementEnumAttribute("builtInUnit", this._builtInUnit);
				c.WriteOptionalElement(this._extLst);
			}
		}
	}
}
