namespace AlroRia.Chart.UI
{
    using System.Windows.Media.Media3D;

    /// <summary>
    /// The six-faced box itself, corners left where they are.
    /// </summary>
    class BoxGeometryFactory : PyramidBaseGeometryFactory
    {
        public BoxGeometryFactory(BarDirection direction) : base(direction) { }

        protected override Point3D TransformPoint(Point3D point)
        {
            return point;
        }
    }
}
