namespace AlroRia.Chart.UI
{
    using System.Windows.Media.Media3D;

    /// <summary>
    /// Builds the solid of one 3-D bar. Columns run their values up the Y axis and their
    /// categories along X; bars (Direction Bar) swap the two.
    /// </summary>
    abstract class MeshGeometryFactory
    {
        protected MeshGeometryFactory(BarDirection direction)
        {
            Direction = direction;
        }

        public BarDirection Direction { get; private set; }

        /// <summary>
        /// bounds is the box of the bar; totalValueBounds the value range of the whole chart,
        /// which shapes that taper to the maximum use; floor is where the values start.
        /// </summary>
        public abstract MeshGeometry3D CreateGeometry(Bounds3D bounds, Bounds totalValueBounds, double floor);

        protected Bounds GetCategoryBounds(Bounds3D bounds)
        {
            return Direction == BarDirection.Bar ? bounds.Y : bounds.X;
        }

        protected Bounds GetValueBounds(Bounds3D bounds)
        {
            return Direction == BarDirection.Bar ? bounds.X : bounds.Y;
        }

        protected Point3D CreatePoint(double value, double category, double z)
        {
            return Direction == BarDirection.Bar ? new Point3D(value, category, z) : new Point3D(category, value, z);
        }

        /// <summary>
        /// Pyramids and cones taper (cones with a square base); boxes and cylinders do not
        /// (cylinders are drawn as boxes).
        /// </summary>
        public static MeshGeometryFactory Create(ChartShape shape, BarDirection direction)
        {
            switch (shape)
            {
                case ChartShape.Pyramid:
                case ChartShape.Cone:
                    return new PyramidGeometryFactory(direction, false);
                case ChartShape.PyramidToMax:
                case ChartShape.ConeToMax:
                    return new PyramidGeometryFactory(direction, true);
                default:
                    return new BoxGeometryFactory(direction);
            }
        }
    }
}
