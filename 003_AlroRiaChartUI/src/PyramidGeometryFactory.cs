namespace AlroRia.Chart.UI
{
    using System.Windows.Media.Media3D;

    /// <summary>
    /// A box whose cross-section narrows to its centre line toward the high end of the values:
    /// of the bar itself, or (toMax) of the whole chart, so that only the highest bar comes to a
    /// point.
    /// </summary>
    class PyramidGeometryFactory : PyramidBaseGeometryFactory
    {
        readonly bool toMax;

        public PyramidGeometryFactory(BarDirection direction, bool toMax) : base(direction)
        {
            this.toMax = toMax;
        }

        protected override Point3D TransformPoint(Point3D point)
        {
            Bounds values = toMax ? totalValueBounds : GetValueBounds(bounds);
            if (values.High == values.Low)
                return point;
            Bounds category = GetCategoryBounds(bounds);
            bool bar = Direction == BarDirection.Bar;
            double value = bar ? point.X : point.Y;
            double c = GetPoint(bar ? point.Y : point.X, (category.Low + category.High) / 2, value, values.Low, values.High);
            double z = GetPoint(point.Z, (bounds.Z.Low + bounds.Z.High) / 2, value, values.Low, values.High);
            return CreatePoint(value, c, z);
        }
    }
}
