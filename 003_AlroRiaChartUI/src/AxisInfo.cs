namespace AlroRia.Chart.UI
{
    /// <summary>
    /// The range an axis shows. The actual bounds, where given, are those of the data drawn on it;
    /// where not, they are the range itself.
    /// </summary>
    public class AxisInfo
    {
        readonly double? actualMinimum;
        readonly double? actualMaximum;

        public AxisInfo(double minimum, double maximum, double? actualMinimum, double? actualMaximum)
        {
            Minimum = minimum;
            Maximum = maximum;
            this.actualMinimum = actualMinimum;
            this.actualMaximum = actualMaximum;
        }

        public double Minimum { get; private set; }
        public double Maximum { get; private set; }
        public double ActualMinimum { get { return actualMinimum ?? Minimum; } }
        public double ActualMaximum { get { return actualMaximum ?? Maximum; } }
    }
}
