/*
 * Models one "path" of a custom geometry and turns its commands into a WPF PathFigure. Reading
 * replaces the command list with whatever PathElement.ReadPathElement returns, stopping at the
 * first null. Writing emits the commands back in the same order after the attributes. An attribute
 * is omitted when it holds its default: w and h 0, fill norm, stroke and extrusionOk true.
 */
using System.Collections.Generic;
using System.Windows.Media;
using AlroRia.Core.Serialization;

namespace AlroRia.Drawing
{
    /// <summary>
    /// One path of a custom geometry: its size in path units, how it is filled and stroked, and its
    /// commands in document order.
    /// </summary>
    public class Path2D : IOfficeXmlSerializable
    {
        private long w;
        private long h;
        private PathFillMode fill = PathFillMode.Normal;
        private bool stroke = true;
        private bool extrusionOk = true;
        /// <summary>
        /// The list is readonly and never replaced, so callers edit it in place through Elements.
        /// ReadXml clears it before filling it.
        /// </summary>
        private readonly List<PathElement> elements = new List<PathElement>();

        public long Width { get { return w; } set { w = value; } }
        public long Height { get { return h; } set { h = value; } }
        public PathFillMode Fill { get { return fill; } set { fill = value; } }
        public bool Stroke { get { return stroke; } set { stroke = value; } }
        public bool ExtrusionOk { get { return extrusionOk; } set { extrusionOk = value; } }

        public List<PathElement> Elements
        {
            get { return elements; }
        }

        /// <summary>
        /// A new WPF figure on each get: moveTo gives the start point, close closes the figure and
        /// the other commands add their segments.
        /// </summary>
        public PathFigure PathFigure
        {
            get
            {
                var figure = new PathFigure();
                // Every fill mode other than None, including the lighten and darken modes, only
                // marks the figure as filled. The shading itself is not applied.
                figure.IsFilled = Fill != PathFillMode.None;
                foreach (var e in Elements)
                {
                    // The moveTo test must come before e.Segment, because Path2DMoveTo.Segment
                    // throws. A later moveTo overwrites the start point instead of opening a new
                    // figure. For example, moveTo A, lnTo B, moveTo C, lnTo D gives one figure
                    // that starts at C and has both segments. A close anywhere closes the whole
                    // figure.
                    if (e is Path2DMoveTo)
                        figure.StartPoint = ((Path2DMoveTo)e).Point.ToPoint();
                    else if (e is Path2DClose)
                        figure.IsClosed = true;
                    else
                        figure.Segments.Add(e.Segment);
                }
                return figure;
            }
        }

        void IOfficeXmlSerializable.ReadXml(ReadContext context)
        {
            using (ReadContext c = context.Read("path"))
            {
                Width = c.GetOptionalInteger64("w", 0);
                Height = c.GetOptionalInteger64("h", 0);
                Fill = c.GetOptionalEnum("fill", PathFillMode.Normal);
                Stroke = c.GetOptionalBoolean("stroke", true);
                ExtrusionOk = c.GetOptionalBoolean("extrusionOk", true);
                // Clearing first keeps a second read from appending to the commands of the first.
                Elements.Clear();
                PathElement e;
                while ((e = PathElement.ReadPathElement(c)) != null)
                    Elements.Add(e);
            }
        }

        void IOfficeXmlSerializable.WriteXml(WriteContext context)
        {
            using (WriteContext c = context.Write("path"))
            {
                c.SetOptionalInteger64("w", Width, 0);
                c.SetOptionalInteger64("h", Height, 0);
                c.SetOptionalEnum("fill", Fill, PathFillMode.Normal);
                c.SetOptionalBoolean("stroke", Stroke, true);
                c.SetOptionalBoolean("extrusionOk", ExtrusionOk, true);
                c.WriteElements(Elements);
            }
        }
    }
}
