namespace AlroRia.Chart.UI
{
    /// <summary>
    /// The range of the value axis of a 3-D chart: as AxisInfoFactory, but always taking in zero,
    /// where the floor is.
    /// </summary>
    class Axis3DInfoFactory : AxisInfoFactory
    {
        protected override bool IncludeZero
        {
            get { return true; }
        }
    }
}
