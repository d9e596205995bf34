/*
 * Models a gradient fill, reads and writes it as "gradFill", and turns it into a WPF brush.
 * ReadXmlCore reads the optional attributes, then the children in a fixed order: the stop list,
 * then either "lin" or "path", then the tile rectangle. WriteXmlCore writes them in the same
 * order. A non-null LinearAngle is what marks a gradient as linear, both when writing and in
 * ToBrush. A path element is written only when Path or FillToRectangle is set.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using AlroRia.Core.Serialization;

namespace AlroRia.Drawing
{
    /// <summary>
    /// A gradient ("gradFill"): its stops, then either a linear direction (angle in 60000ths of a
    /// degree clockwise) or a path shape (circle, rect or shape) growing from the fill-to
    /// rectangle.
    /// </summary>
    public class GradientFillProperties : LineFillProperties
    {
        private string flip;
        private bool? rotWithShape;
        private List<GradientStop> gsLst;
        private int? linAngle;
        private bool? linScaled;
        private string path;
        private GeometryRelativeRectangle fillToRect;
        private GeometryRelativeRectangle tileRect;

        public string Flip { get { return flip; } set { flip = value; } }
        public bool? RotateWithShape { get { return rotWithShape; } set { rotWithShape = value; } }

        /// <summary>
        /// Null when the file gives no stop list.
        /// </summary>
        public List<GradientStop> Stops { get { return gsLst; } set { gsLst = value; } }

        /// <summary>
        /// Set for a linear gradient, null for a path gradient.
        /// </summary>
        public int? LinearAngle { get { return linAngle; } set { linAngle = value; } }
        public string Path { get { return path; } set { path = value; } }
        public GeometryRelativeRectangle FillToRectangle { get { return fillToRect; } set { fillToRect = value; } }

        internal override void ReadXmlCore(ReadContext context)
        {
            using (ReadContext c = context.Read("gradFill"))
            {
                flip = c.GetOptionalString("flip");
                rotWithShape = c.GetOptionalBoolean("rotWithShape");
                // Each optional child is matched against the reader's current local name, so order
                // matters: a child that appears out of this order is not picked up by these
                // checks.
                if (c.ReaderLocalName == "gsLst")
                    using (ReadContext l = c.Read("gsLst"))
                        gsLst = l.ReadOptionalWhile<GradientStop>("gs");
                if (c.ReaderLocalName == "lin")
                    using (ReadContext l = c.Read("lin"))
                    {
                        // A "lin" element without "ang" gives an angle of 0, not null, so the
                        // gradient still counts as linear when written and in ToBrush.
                        linAngle = l.GetOptionalInteger("ang", 0);
                        linScaled = l.GetOptionalBoolean("scaled");
                    }
                else if (c.ReaderLocalName == "path")
                    using (ReadContext p = c.Read("path"))
                    {
                        path = p.GetOptionalString("path");
                        fillToRect = p.ReadOptionalElementAs<GeometryRelativeRectangle>("fillToRect");
                    }
                tileRect = c.ReadOptionalElementAs<GeometryRelativeRectangle>("tileRect");
            }
        }

        internal override void WriteXmlCore(WriteContext context)
        {
            using (WriteContext c = context.Write("gradFill"))
            {
                c.SetOptionalString("flip", flip);
                c.SetOptionalBoolean("rotWithShape", rotWithShape);
                c.WriteOptionalElementList(gsLst, "gsLst", true);
                // Linear takes priority: if code sets both an angle and a path, only "lin" is
                // written.
                if (linAngle != null)
                    using (WriteContext l = c.Write("lin"))
                    {
                        // The angle is written even when it is 0, because its presence is what
                        // marks the gradient as linear on the next read.
                        l.SetInteger("ang", linAngle.Value);
                        l.SetOptionalBoolean("scaled", linScaled);
                    }
                else if (path != null || fillToRect != null)
                    using (WriteContext p = c.Write("path"))
                    {
                        p.SetOptionalString("path", path);
                        p.WriteOptionalElementAs(fillToRect, "fillToRect");
                    }
                c.WriteOptionalElementAs(tileRect, "tileRect");
            }
        }

        /// <summary>
        /// A linear gradient turns its axis by the angle; a path gradient is drawn radial from the
        /// centre of the fill-to rectangle.
        /// </summary>
        internal override Brush ToBrush(ColorScheme colorScheme)
        {
            var stops = new GradientStopCollection();
            if (Stops != null)
                foreach (var s in Stops)
                    stops.Add(new System.Windows.Media.GradientStop(s.Color.ToColor(colorScheme), s.Position / 100000.0));
            // A null angle with no path, such as a fill that has only stops, falls through to the
            // linear case at angle 0.
            if (LinearAngle == null && Path != null)
            {
                var r = FillToRectangle ?? new GeometryRelativeRectangle();
                // Takes the centre of the fill-to rectangle as fractions of the shape. With all
                // insets at 50000, x = (50000 + 100000 - 50000) / 200000 = 0.5, giving (0.5, 0.5).
                // With l = 0 and r = 100000, x = 0, so the centre sits on the left edge.
                var center = new Point((r.Left + 100000 - r.Right) / 200000.0, (r.Top + 100000 - r.Bottom) / 200000.0);
                return new RadialGradientBrush(stops) { Center = center, GradientOrigin = center };
            }
            // Converts 60000ths of a degree to radians: 5400000 is 90 degrees, or pi/2.
            double a = (LinearAngle ?? 0) / 60000.0 * Math.PI / 180;
            double dx = Math.Cos(a) / 2, dy = Math.Sin(a) / 2;
            // Start and end points lie on a line of unit length through (0.5, 0.5). Angle 0 runs
            // from (0, 0.5) to (1, 0.5), left to right. At 90 degrees it runs from (0.5, 0) to
            // (0.5, 1), top to bottom, because WPF's y axis points down.
            return new LinearGradientBrush(stops, new Point(0.5 - dx, 0.5 - dy), new Point(0.5 + dx, 0.5 + dy));
        }
    }
}
