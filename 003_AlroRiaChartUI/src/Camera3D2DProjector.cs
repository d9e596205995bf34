namespace AlroRia.Chart.UI
{
    using System;
    using System.Windows;
    using System.Windows.Media.Media3D;

    /// <summary>
    /// Projects model points through a perspective or orthographic camera onto a viewport of the
    /// given size, as a Viewport3D showing that camera draws them; for placing 2-D labels over a
    /// 3-D chart.
    /// </summary>
    public class Camera3D2DProjector
    {
        readonly ProjectionCamera camera;
        readonly Size size;
        readonly Vector3D right, up, back;

        public Camera3D2DProjector(Camera camera, Size size)
        {
            this.camera = (ProjectionCamera)camera;
            this.size = size;
            back = -this.camera.LookDirection;
            back.Normalize();
            right = Vector3D.CrossProduct(this.camera.UpDirection, back);
            right.Normalize();
            up = Vector3D.CrossProduct(back, right);
        }

        public Point Project(Point3D point)
        {
            Vector3D d = point - camera.Position;
            double x = Vector3D.DotProduct(d, right), y = Vector3D.DotProduct(d, up), z = Vector3D.DotProduct(d, back);
            // Half the visible width at the point's depth; FieldOfView is the horizontal angle.
            var perspective = camera as PerspectiveCamera;
            double halfWidth = perspective != null
                ? -z * Math.Tan(perspective.FieldOfView * Math.PI / 360)
                : ((OrthographicCamera)camera).Width / 2;
            double scale = size.Width / 2 / halfWidth;
            return new Point(size.Width / 2 + x * scale, size.Height / 2 - y * scale);
        }
    }
}
