/*
 * Reads and writes a "dLbls" element: the labels of single points, then the delete flag and the
 * shared group from DataLabelBase, then the leader line settings and the extension list.
 * ChartBase.ReadGroupedSeries reads one for a whole chart and WriteGroupedSeries writes it back.
 */
using System.Collections.ObjectModel;
using AlroRia.Core.Serialization;

namespace AlroRia.Chart
{
	/// <summary>
	/// The labels of a series or chart ("dLbls"): the labels of single points first, then what
	/// every other label shows.
	/// </summary>
	public class DataLabels : DataLabelBase, IOfficeXmlSerializable
	{
		private readonly ObservableCollection<DataLabel> _labels = new ObservableCollection<DataLabel>();

		private bool? _leaderLinesVisible;

		private ChartLines _leaderLines;

		private ExtensionElement _extLst;

		public ObservableCollection<DataLabel> Labels
		{
			get { return this._labels; }
		}

		public bool? LeaderLinesVisible
		{
			get { return this._leaderLinesVisible; }
			set { this._leaderLinesVisible = value; base.notifyPropertyChanged("LeaderLinesVisible"); }
		}

		public ChartLines LeaderLines
		{
			get { return this._leaderLines; }
			set { this._leaderLines = value; base.notifyPropertyChanged("LeaderLines"); }
		}

		// CT_DLbls
		void IOfficeXmlSerializable.ReadXml(ReadContext context)
		{
			using (ReadContext c = context.Read("dLbls"))
			{
				// Clearing first makes a second read replace the point labels rather than add to
				// them, as ChartBase.ReadSeries does with series.
				this._labels.Clear();
				foreach (DataLabel label in c.ReadOptionalWhile<DataLabel>("dLbl"))
				{
					this._labels.Add(label);
				}
				base.ReadDelete(c);
				base.ReadGroup(c);
				this._leaderLinesVisible = c.ReadOptionalElementBooleanAttribute("showLeaderLines");
				// Leader lines reuse ChartLines, which takes its element name from the caller.
				this._leaderLines = c.ReadOptionalElementAs<ChartLines>("leaderLines");
				this._extLst = c.ReadOptionalElement<ExtensionElement>("extLst");
			}
		}

		void IOfficeXmlSerializable.WriteXml(WriteContext context)
		{
			using (WriteContext c = context.Write("dLbls"))
			{
				// The point labels are written first, matching where ReadXml expects them.
				c.WriteElements(this._labels);
				base.WriteDelete(c);
				base.WriteGroup(c);
				c.WriteOptionalElementBooleanAttribute("showLeaderLines", this._leaderLinesVisible);
				c.WriteOptionalElementAs(this._leaderLines, "leaderLines");
				c.WriteOptionalElement(this._extLst);
			}
		}
	}
}
