namespace AlroRia.Chart.UI
{
    /// <summary>
    /// The range an axis shows (Minimum to Maximum), and the lowest value of the data drawn on it
    /// (ActualMinimum; Minimum where not given).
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
