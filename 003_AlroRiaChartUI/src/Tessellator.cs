namespace AlroRia.Chart.UI
{
    using System.Windows.Media.Media3D;

    /// <summary>
    /// Adds flat faces to a mesh.
    /// </summary>
    internal static class Tessellator
    {
        /// <summary>
        /// Adds the convex polygon through the points, in order, as a fan of triangles on vertices
        /// of its own (so each face is lit flat). Counter-clockwise points face the viewer;
        /// reverse flips the face.
        /// </summary>
        public static void Tessellate(MeshGeometry3D geometry, bool reverse, params Point3D[] points)
        {
            int first = geometry.Positions.Count;
            foreach (var point in points)
                geometry.Positions.Add(point);
            for (int i = 1; i + 1 < points.Length; i++)
            {
                geometry.TriangleIndices.Add(first);
                geometry.TriangleIndices.Add(first + (reverse ? i + 1 : i));
                geometry.TriangleIndices.Add(first + (reverse ? i : i + 1));
            }
        }
    }
}
