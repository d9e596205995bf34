namespace AlroRia.Chart.UI
{
    /// <summary>
    /// The range an axis shows. The actual minimum, where given, is that of the data drawn on it;
    /// where not, it is the range's own. Nothing reads the actual maximum, so it is not kept.
    /// </summary>
    public class AxisInfo
    {
        readonly double? actualMinimum;

        public AxisInfo(double minimum, double maximum, double? actualMinimum, double? actualMaximum)
        {
            Minimum = minimum;
            Maximum = maximum;
            this.actualMinimum = actualMinimum;
        }

        public double Minimum { get; private set; }
        public double Maximum { get; private set; }
        public double ActualMinimum { get { return actualMinimum ?? Minimum; } }
    }
}
