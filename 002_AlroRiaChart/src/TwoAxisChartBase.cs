using System.Collections.Generic;
using AlroRia.Core.Serialization;

namespace AlroRia.Chart
{
	/// <summary>
	/// A chart drawn on two axes crossing each other, read from its first two axId elements.
	/// </summary>
	public abstract class TwoAxisChartBase<T> : ChartBase<T> where T : Series, new()
	{
		private Axis _firstAxis;

		private Axis _secondAxis;

		/// <summary>
		/// Places the first axis at the bottom and the second on the left, crossing each other.
		/// </summary>
		protected TwoAxisChartBase(Axis firstAxis, Axis secondAxis)
		{
			firstAxis.Position = AxisPosition.Bottom;
			secondAxis.Position = AxisPosition.Left;
			this.FirstAxis = firstAxis;
			this.SecondAxis = secondAxis;
			this.VerifyAxes();
		}

		public Axis FirstAxis
		{
			get { return this._firstAxis; }
			set { base.OnAxisChanged(this._firstAxis, value); this._firstAxis = value; }
		}

		public Axis SecondAxis
		{
			get { return this._secondAxis; }
			set { base.OnAxisChanged(this._secondAxis, value); this._secondAxis = value; }
		}

		public Axis VerticalAxis
		{
			get { return ChartBase.SelectAxis(this._firstAxis, this._secondAxis, true); }
		}

		public Axis HorizontalAxis
		{
			get { return ChartBase.SelectAxis(this._firstAxis, this._secondAxis, false); }
		}

		protected override void VerifyAxes()
		{
			this._firstAxis.CrossAxis = this._secondAxis;
			this._secondAxis.CrossAxis = this._firstAxis;
		}

		internal override IEnumerable<Axis> GetAxes()
		{
			yield return this._firstAxis;
			yield return this._secondAxis;
		}

		protected void ReadAxisIds(ReadContext c)
		{
			ChartBase.ReadAxisId(c, false, (Axis a) => this.FirstAxis = a);
			ChartBase.ReadAxisId(c, false, (Axis a) => this.SecondAxis = a);
		}
	}
}
