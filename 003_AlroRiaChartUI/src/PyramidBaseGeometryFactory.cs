/*
 * Base for building the closed six-faced mesh of a bar, whose eight corners a subclass reshapes
 * through TransformPoint. CreateGeometry stores the bounds in fields before it makes any corner,
 * so TransformPoint and GetPoint can read the bounds of the current bar. It then tessellates each
 * face as a quad, with winding reversed for horizontal bars, and freezes the result.
 */
namespace AlroRia.Chart.UI
{
    using System.Windows.Media.Media3D;

    abstract class PyramidBaseGeometryFactory : MeshGeometryFactory
    {
        protected Bounds3D bounds;
        protected Bounds totalValueBounds;

        protected abstract Point3D TransformPoint(Point3D point);

        protected PyramidBaseGeometryFactory(BarDirection direction) : base(direction) { }

        public override MeshGeometry3D CreateGeometry(Bounds3D bounds, Bounds totalValueBounds, double floor)
        {
            var geometry = new MeshGeometry3D();
            // These fields are overwritten on each call and must be set before any newPoint3D
            // call, because TransformPoint runs during point creation.
            this.bounds = bounds;
            this.totalValueBounds = totalValueBounds;

            Bounds category = GetCategoryBounds(bounds);
            Bounds value = GetValueBounds(bounds);

            // set midline and floor points
            Point3D floorBottomHigh = newPoint3D(value.High, category.Low, bounds.Z.Low);
            Point3D floorFrontHigh = newPoint3D(value.High, category.Low, bounds.Z.High);
            Point3D floorTopHigh = newPoint3D(value.High, category.High, bounds.Z.High);
            Point3D floorBackHigh = newPoint3D(value.High, category.High, bounds.Z.Low);
            Point3D floorBottomLow = newPoint3D(value.Low, category.Low, bounds.Z.Low);
            Point3D floorFrontLow = newPoint3D(value.Low, category.Low, bounds.Z.High);
            Point3D floorTopLow = newPoint3D(value.Low, category.High, bounds.Z.High);
            Point3D floorBackLow = newPoint3D(value.Low, category.High, bounds.Z.Low);

            // Reversed winding for the Bar direction keeps faces pointing outward when the value
            // and category axes are swapped.
            bool reverse = Direction == BarDirection.Bar;

            // The first two calls close the value-high and value-low ends; the next four join the
            // low and high corners into the side faces.
            Tessellator.Tessellate(geometry, reverse, floorBottomHigh, floorFrontHigh, floorTopHigh, floorBackHigh);
            Tessellator.Tessellate(geometry, reverse, floorBackLow, floorTopLow, floorFrontLow, floorBottomLow);
            Tessellator.Tessellate(geometry, reverse, floorBottomLow, floorFrontLow, floorFrontHigh, floorBottomHigh);
            Tessellator.Tessellate(geometry, reverse, floorFrontLow, floorTopLow, floorTopHigh, floorFrontHigh);
            Tessellator.Tessellate(geometry, reverse, floorTopLow, floorBackLow, floorBackHigh, floorTopHigh);
            Tessellator.Tessellate(geometry, reverse, floorBackLow, floorBottomLow, floorBottomHigh, floorBackHigh);
            // Freezing makes the mesh read-only, so it can be shared and used across threads.
            geometry.Freeze();
            return geometry;
        }

        Point3D newPoint3D(double value, double category, double z)
        {
            // CreatePoint places value, category and z onto axes according to the bar direction,
            // and TransformPoint then reshapes the result.
            return TransformPoint(CreatePoint(value, category, z));
        }

        protected virtual double GetPoint(double value, double mid, double yvalue, double min, double max)
        {
            // Moves value linearly toward mid as yvalue goes from min to max: it returns value at
            // min and mid at max. For example, value 10, mid 6, min 0, max 4 and yvalue 2 give 6 +
            // 4 × 2/4 = 8. Equal max and min divide by zero.
            return mid + (value - mid) * (max - yvalue) / (max - min);
        }
    }
}
