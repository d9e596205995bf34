/*
 * Holds a custom geometry (adjust values, guides, adjust handles, connection sites, a rectangle
 * and paths) and maps it to a "custGeom" element. Reading and writing visit these parts in one
 * fixed order. The WPF geometry used for bounds or clipping is built from the paths alone.
 */
using System.Collections.ObjectModel;
using System.Windows.Media;
using AlroRia.Core.Serialization;

namespace AlroRia.Drawing
{
	internal class CustomGeometry2D : Geometry
	{
		/// <summary>
		/// Unlike the other lists, this getter creates an empty collection when the field is null,
		/// so AdjustValueList never returns null.
		/// </summary>
		ObservableCollection <GeometryGuide> avLst;		public ObservableCollection <GeometryGuide> AdjustValueList {
			get {
				if (avLst == null)
					avLst = new ObservableCollection<GeometryGuide> ();
				return avLst;
			}
			set { avLst = value; }
		}

		ObservableCollection<GeometryGuide> gdLst;		public ObservableCollection<GeometryGuide> Guides {
			get { return gdLst; }
			set { gdLst = value; }
		}

		ObservableCollection<AdjustHandle> ahLst;		public ObservableCollection<AdjustHandle> AdjustHandles {
			get { return ahLst; }
			set { ahLst = value; }
		}

		ObservableCollection<ConnectionSite> cxnLst;		public ObservableCollection<ConnectionSite> Connexions {
			get { return cxnLst; }
			set { cxnLst = value; }
		}

		GeometryRectangle rect;		public GeometryRectangle Rectangle {
			get { return rect; }
			set { rect = value ;}
		}

		ObservableCollection<Path2D> pathLst;
		public ObservableCollection<Path2D> Paths {
			get { return pathLst; } set { pathLst = value; }
		}

		/// <summary>
		/// Service Function to get a WPF Geometry to act as Bounds or Clipping.
		/// </summary>
		/// <returns>PathGeometry</returns>
		internal override System.Windows.Media.Geometry GetWPFGeometry (ShapeProperties shape, bool arrows)
		{
			var res = new PathGeometry ();
			// Even-odd filling leaves unfilled any area that figures cover an even number of
			// times, so a figure drawn inside another cuts a hole in it.
			res.FillRule = FillRule.EvenOdd;

			// Each path adds its figure. An empty path list gives an empty geometry, and a null
			// list throws.
			foreach (var path in pathLst)
			{
				res.Figures.Add (path.PathFigure);
				// Writes the XAML of the geometry built so far after each added figure;
				// Debug.WriteLine calls are kept only in builds that define DEBUG.
				System.Diagnostics.Debug.WriteLine (System.Windows.Markup.XamlWriter.Save (res));
			}

			return res;
		}

		internal override void ReadXmlCore (ReadContext context)
		{
			using (var child = context.Read ("custGeom"))
			{
				// Children are read in the same order that WriteXmlCore writes them: avLst, gdLst,
				// ahLst, cxnLst, rect, pathLst.
				avLst = child.ReadOptionalCollection<GeometryGuide> ("avLst", "gd");
				gdLst = child.ReadOptionalCollection<GeometryGuide> ("gdLst", "gd");
				// Adjust handles are read one at a time. A new list is built only when the current
				// element is "ahLst", and it is filled until ReadOptionalAdjustHandle returns
				// null. Otherwise the field is set to null, which drops any earlier value.
				if (child.ReaderLocalName == "ahLst")
				{
					AdjustHandle h;
					ahLst = new ObservableCollection<AdjustHandle> ();
					using (var list = child.Read ("ahLst"))
					{
						while (null != (h = AdjustHandle.ReadOptionalAdjustHandle (list)))
							ahLst.Add (h);
					}
				}
				else
					ahLst = null;
				Connexions = child.ReadOptionalCollection<ConnectionSite> ("cxnLst", "cxn");
				Rectangle = child.ReadOptionalElement<GeometryRectangle> ("rect");
				pathLst = child.ReadOptionalCollection<Path2D> ("pathLst", "path");
			}
		}

		internal override void WriteXmlCore (WriteContext context)
		{
			using (var child = context.Write ("custGeom"))
			{
				// Uses the fields rather than the lazy getter, so avLst stays null here unless
				// AdjustValueList was read or set.
				child.WriteOptionalElementList<GeometryGuide> (avLst, "avLst", true);
				child.WriteOptionalElementList<GeometryGuide> (gdLst, "gdLst", true);
				child.WriteOptionalElementList<AdjustHandle> (ahLst, "ahLst", true);
				child.WriteOptionalElementList<ConnectionSite> (Connexions, "cxnLst", true);
				child.WriteOptionalElement (Rectangle);
				child.WriteOptionalElementList<Path2D> (pathLst, "pathLst", true);
			}
		}
	}
}
