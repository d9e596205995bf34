namespace AlroRia.Chart.UI.Internals
{
    /// <summary>
    /// What a properties page edits of a pie series: its shape and how far its slices are pulled
    /// out (in percent of the radius, 0 when unset).
    /// </summary>
    public class PieSeriesViewModel : ShapedViewModel
    {
        public PieSeriesViewModel(PieSeries series) : base(series)
        {
            Series = series;
        }

        public PieSeries Series { get; private set; }

        public int Explosion
        {
            get { return Series.Explosion ?? 0; }
            set { Series.Explosion = value; notifyPropertyChanged("Explosion"); }
        }
    }
}
