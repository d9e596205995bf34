using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Media;
using AlroRia.Core.Serialization;

namespace AlroRia.Drawing
{
	/// <summary>
	/// A preset shape named by prst ("rect", "ellipse", "roundRect" ...) with its adjust values.
	/// </summary>
	internal class PresetGeometry2D : Geometry
	{
		string prst = "rect";
		public string Preset {
			get { return prst; }
			set { prst = value; }
		}

		ObservableCollection<GeometryGuide> avLst;
		public ObservableCollection<GeometryGuide> AdjustValueList {
			get { return avLst; }
			set { avLst = value; }
		}

		/// <summary>
		/// The preset outlines are not held here: an ellipse gives an ellipse and every other
		/// preset its bounding rectangle, sized by the shape's transform.
		/// </summary>
		internal override System.Windows.Media.Geometry GetWPFGeometry (ShapeProperties shape, bool arrows)
		{
			var xfrm = shape.SafeXfrm;
			var bounds = new Rect (0, 0, xfrm.Size.Width, xfrm.Size.Height);
			if (Preset == "ellipse")
				return new EllipseGeometry (bounds);
			return new RectangleGeometry (bounds);
		}

		internal override void ReadXmlCore (ReadContext context)
		{
			using (var child = context.Read ("prstGeom"))
			{
				Preset = child.GetString ("prst");
				AdjustValueList = child.ReadOptionalCollection<GeometryGuide> ("avLst", "gd");
			}
		}

		internal override void WriteXmlCore (WriteContext context)
		{
			using (var child = context.Write ("prstGeom"))
			{
				child.SetString ("prst", Preset);
				child.WriteOptionalElementList<GeometryGuide> (avLst, "avLst", true);
			}
		}
	}
}
