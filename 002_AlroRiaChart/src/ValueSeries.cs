using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using AlroRia.Chart.Internals;
using AlroRia.Core.Serialization;

namespace AlroRia.Chart
{
	/// <summary>
	/// A series of values by category, with its formatted points, labels, trend lines and error
	/// bars. The kinds of series read and write these parts in their schema order through the
	/// helpers below.
	/// </summary>
	public abstract class ValueSeries : Series, INumericValuesProvider, IDataPointOwner, IDataLabelsOwner
	{
		private readonly DataPoints _dPt = new DataPoints();

		private readonly ObservableCollection<TrendLine> _trendLines = new ObservableCollection<TrendLine>();

		private NumericDataSource _values;

		private DataSource _cat;

		private DataLabels _dLbls;

		private ErrorBars _errorBars;

		public DataPoints DataPoints
		{
			get { return this._dPt; }
		}

		public ObservableCollection<TrendLine> TrendLines
		{
			get { return this._trendLines; }
		}

		/// <summary>
		/// The categories (a scatter's X values); numeric ones pass on their ValueChanged as the
		/// series' own, and as a change of Categories, while they are set.
		/// </summary>
		public DataSource Categories
		{
			get { return this._cat; }
			set
			{
				if (this._cat is NumericDataSource)
				{
					((NumericDataSource)this._cat).ValueChanged -= this.onCategoriesChanged;
				}
				this._cat = value;
				base.notifyPropertyChanged("Categories");
				if (this._cat is NumericDataSource)
				{
					((NumericDataSource)this._cat).ValueChanged += this.onCategoriesChanged;
				}
			}
		}

		/// <summary>
		/// The values; their ValueChanged is passed on as the series' own, and as a change of Values,
		/// while they are set.
		/// </summary>
		public NumericDataSource Values
		{
			get { return this._values; }
			set
			{
				if (this._values != null)
				{
					this._values.ValueChanged -= this.onValueChanged;
				}
				this._values = value;
				base.notifyPropertyChanged("Values");
				if (this._values != null)
				{
					this._values.ValueChanged += this.onValueChanged;
				}
			}
		}

		public DataLabels DataLabels
		{
			get { return this._dLbls; }
			set { this._dLbls = value; base.notifyPropertyChanged("DataLabels"); }
		}

		public ErrorBars ErrorBars
		{
			get { return this._errorBars; }
			set { this._errorBars = value; base.notifyPropertyChanged("ErrorBars"); }
		}

		public event EventHandler ValueChanged;

		/// <summary>
		/// Requires Values to be set.
		/// </summary>
		public IEnumerable<NumericValue> GetValues()
		{
			return this._values.NumericValues;
		}

		private void onValueChanged(object sender, EventArgs e)
		{
			this.passOnValueChanged(sender, e, "Values");
		}

		private void onCategoriesChanged(object sender, EventArgs e)
		{
			this.passOnValueChanged(sender, e, "Categories");
		}

		private void passOnValueChanged(object sender, EventArgs e, string propertyName)
		{
			EventHandler handler = this.ValueChanged;
			if (handler != null)
			{
				handler(sender, e);
			}
			base.notifyPropertyChanged(propertyName);
		}

		/// <summary>
		/// Reads the dPt elements, replacing the points held before, then dLbls.
		/// </summary>
		protected void ReadPoints(ReadContext c)
		{
			this._dPt.Clear();
			foreach (DataPoint point in c.ReadOptionalWhile<DataPoint>("dPt"))
			{
				this._dPt.Add(point);
			}
			this.DataLabels = c.ReadOptionalElement<DataLabels>("dLbls");
		}

		protected void WritePoints(WriteContext c)
		{
			c.WriteElements(this._dPt);
			c.WriteOptionalElement(this._dLbls);
		}

		/// <summary>
		/// Reads the trendline elements, replacing those held before, then errBars.
		/// </summary>
		protected void ReadTrendLinesAndErrorBars(ReadContext c)
		{
			this._trendLines.Clear();
			foreach (TrendLine trendLine in c.ReadOptionalWhile<TrendLine>("trendline"))
			{
				this._trendLines.Add(trendLine);
			}
			this.ErrorBars = c.ReadOptionalElement<ErrorBars>("errBars");
		}

		protected void WriteTrendLinesAndErrorBars(WriteContext c)
		{
			c.WriteElements(this._trendLines);
			c.WriteOptionalElement(this._errorBars);
		}

		/// <summary>
		/// Reads the categories and the values under the names the kind of series gives them.
		/// </summary>
		protected void ReadData(ReadContext c, string categoriesName, string valuesName)
		{
			this.Categories = DataSource.ReadOptionalDataSource(categoriesName, c);
			this.Values = NumericDataSource.ReadOptionalNumericDataSource(valuesName, c);
		}

		protected void WriteData(WriteContext c, string categoriesName, string valuesName)
		{
			base.WriteOptionalNumericDataSource(categoriesName, this._cat, c);
			base.WriteOptionalNumericDataSource(valuesName, this._values, c);
		}
	}
}
