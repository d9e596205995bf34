using System;
using System.Collections.Generic;
using AlroRia.Chart.Internals;
using AlroRia.Core.Notification;
using AlroRia.Core.Serialization;

namespace AlroRia.Chart
{
	/// <summary>
	/// A chart of a plot area ("barChart", "lineChart" and the others): its series, the labels of
	/// their values and the axes it is drawn on. Each kind reads and writes its own element in
	/// ReadXmlCore and WriteXmlCore.
	/// </summary>
	public abstract class ChartBase : ViewModelBase, IOfficeXmlSerializable, IDataLabelsOwner
	{
		private bool? _varyColors;

		private DataLabels _dLbls;

		private ExtensionElement _extLst;

		/// <summary>
		/// Whether each point takes its own colour; null when not given.
		/// </summary>
		public bool? VaryColors
		{
			get { return this._varyColors; }
			set { this._varyColors = value; base.notifyPropertyChanged("VaryColors"); }
		}

		public DataLabels DataLabels
		{
			get { return this._dLbls; }
			set { this._dLbls = value; base.notifyPropertyChanged("DataLabels"); }
		}

		public ExtensionElement Extension
		{
			get { return this._extLst; }
			set { this._extLst = value; base.notifyPropertyChanged("Extension"); }
		}

		void IOfficeXmlSerializable.ReadXml(ReadContext context)
		{
			this.ReadXmlCore(context);
		}

		void IOfficeXmlSerializable.WriteXml(WriteContext context)
		{
			this.WriteXmlCore(context);
		}

		internal abstract void ReadXmlCore(ReadContext context);

		internal abstract void WriteXmlCore(WriteContext context);

		/// <summary>
		/// The axes the chart is drawn on, in the order of its axId elements; none for a pie.
		/// </summary>
		internal abstract IEnumerable<Axis> GetAxes();

		/// <summary>
		/// Makes the axes agree with each other once they are all known.
		/// </summary>
		protected abstract void VerifyAxes();

		/// <summary>
		/// Called by the plot area once the axes read for the chart have been set.
		/// </summary>
		internal void OnAxesResolved()
		{
			this.VerifyAxes();
		}

		/// <summary>
		/// Called by an axis setter before the field changes, while the old axis is still set.
		/// </summary>
		protected void OnAxisChanged(Axis oldAxis, Axis newAxis)
		{
			if (oldAxis != newAxis)
			{
				base.notifyPropertyChanged("Axes");
			}
		}

		/// <summary>
		/// Reads an axId element, setting the axis once the plot area has read it. An optional
		/// axId that is absent sets nothing.
		/// </summary>
		internal static void ReadAxisId(ReadContext c, bool optional, Action<Axis> setAxis)
		{
			uint? id = optional ? c.ReadOptionalElementUIntegerAttribute("axId") : c.ReadElementUIntegerAttribute("axId");
			ReadContextData.GetAxisResolver(c).AddAction(id, setAxis);
		}

		/// <summary>
		/// Writes the ids of the chart's axes; an axis not set writes nothing.
		/// </summary>
		internal void WriteAxisIds(WriteContext c)
		{
			foreach (Axis axis in this.GetAxes())
			{
				if (axis != null)
				{
					c.WriteElementUIntegerAttribute("axId", axis.Id);
				}
			}
		}

		/// <summary>
		/// Of two axes crossing each other, the one standing left or right when vertical is set,
		/// else the one at the bottom or top.
		/// </summary>
		internal static Axis SelectAxis(Axis firstAxis, Axis secondAxis, bool vertical)
		{
			bool firstIsVertical = firstAxis.Position == AxisPosition.Left || firstAxis.Position == AxisPosition.Right;
			return firstIsVertical == vertical ? firstAxis : secondAxis;
		}
	}
}
