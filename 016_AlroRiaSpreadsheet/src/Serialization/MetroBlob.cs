using System;
using System.IO;
using System.IO.Packaging;
using System.Xml.Linq;
using AlroRia.Drawing;
using AlroRia.Spreadsheet.Drawing;

namespace AlroRia.Spreadsheet.Serialization
{
	/// <summary>
	/// The package a binary file keeps beside a drawing for what its own records cannot hold: the
	/// name, description and title of the picture of an anchor, in the part /drs/e2oDoc.xml.
	/// </summary>
	public class MetroBlob
	{
		private static readonly Uri PartUri = new Uri("/drs/e2oDoc.xml", UriKind.Relative);

		public MetroBlob()
		{
		}

		/// <summary>
		/// Reads the anchor of the package; none when the part is missing.
		/// </summary>
		public MetroBlob(Package package)
		{
			if (!package.PartExists(PartUri))
				return;
			XElement element;
			using (Stream stream = package.GetPart(PartUri).GetStream(FileMode.Open, FileAccess.Read))
				element = XElement.Load(stream);
			var picture = new Picture();
			NonVisualDrawingProperties props = picture.PictureNonVisual.NonVisualDrawingProps;
			props.Name = (string)element.Attribute("name");
			props.Description = (string)element.Attribute("descr");
			props.Title = (string)element.Attribute("title");
			AnchorWrapper = new AnchorWrapper(new AbsoluteAnchor(null) { Content = picture });
		}

		public AnchorWrapper AnchorWrapper { get; set; }

		public void WritePackage(Package package)
		{
			var element = new XElement("pic");
			object content = AnchorWrapper != null && AnchorWrapper.Item != null ? AnchorWrapper.Item.Content : null;
			var picture = content as Picture ?? (content is XamlElement ? ((XamlElement)content).Picture : null);
			if (picture != null)
			{
				NonVisualDrawingProperties props = picture.PictureNonVisual.NonVisualDrawingProps;
				element.SetAttributeValue("name", props.Name);
				element.SetAttributeValue("descr", props.Description);
				element.SetAttributeValue("title", props.Title);
			}
			PackagePart part = package.CreatePart(PartUri, "application/xml");
			using (Stream stream = part.GetStream(FileMode.Create, FileAccess.Write))
				element.Save(stream);
		}
	}
}
