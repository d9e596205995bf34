using System;
using System.IO;
using System.IO.Packaging;
using System.Xml;
using AlroRia.Chart.Serialization;
using AlroRia.Core.Serialization;
using AlroRia.Drawing.Serialization;

namespace AlroRia.Chart
{
	/// <summary>
	/// The data of a graphic ("a:graphicData"), named by its uri. A chart is stored in a part of
	/// its own that "c:chart" relates to by id: it is read from that part, and written to a new
	/// chart part next to the part being written. Data of other kinds is not kept.
	/// </summary>
	public class GraphicalObjectData : IOfficeXmlSerializable
	{
		private string _uri = ChartConstants.ChartNamespaceUri;

		private ChartArea _chartSpace;

		public string Uri
		{
			get { return this._uri; }
			set { this._uri = value; }
		}

		public ChartArea ChartSpace
		{
			get { return this._chartSpace; }
			set { this._chartSpace = value; }
		}

		void IOfficeXmlSerializable.ReadXml(ReadContext context)
		{
			using (ReadContext c = context.Read(DrawingConstants.DrawingNamespace + "graphicData"))
			{
				this._uri = c.GetString("uri");
				if (this._uri == ChartConstants.ChartNamespaceUri && c.ReaderLocalName == "chart")
				{
					string id;
					using (ReadContext chart = c.Read("chart"))
					{
						id = chart.GetString(OfficeConstants.RelationshipNamespace + "id");
					}
					this._chartSpace = readChartPart(c.Part, id);
				}
			}
		}

		private static ChartArea readChartPart(PackagePart part, string relationshipId)
		{
			PackageRelationship relationship = part.GetRelationship(relationshipId);
			PackagePart chartPart = part.Package.GetPart(PackUriHelper.ResolvePartUri(part.Uri, relationship.TargetUri));
			using (Stream stream = chartPart.GetStream())
			using (XmlReader reader = XmlReader.Create(stream))
			{
				return new ReadContext(reader, chartPart, ChartConstants.ChartNamespaceUri).ReadElement<ChartArea>();
			}
		}

		void IOfficeXmlSerializable.WriteXml(WriteContext context)
		{
			using (WriteContext c = context.Write(DrawingConstants.DrawingNamespace + "graphicData"))
			{
				c.SetString("uri", this._uri);
				if (this._chartSpace != null)
				{
					using (WriteContext chart = c.Write(ChartConstants.ChartNamespace + "chart"))
					{
						chart.SetString(OfficeConstants.RelationshipNamespace + "id", writeChartPart(c.Part, this._chartSpace));
					}
				}
			}
		}

		/// <summary>
		/// Writes the chart to the first free "../charts/chartN.xml" beside the part and returns
		/// the id of the relationship to it.
		/// </summary>
		private static string writeChartPart(PackagePart part, ChartArea chartSpace)
		{
			Uri uri;
			int i = 1;
			do
			{
				uri = PackUriHelper.ResolvePartUri(part.Uri, new Uri("../charts/chart" + i++ + ".xml", UriKind.Relative));
			}
			while (part.Package.PartExists(uri));
			PackagePart chartPart = part.Package.CreatePart(uri, ChartConstants.ChartContentType);
			using (Stream stream = chartPart.GetStream(FileMode.Create))
			using (XmlWriter writer = XmlWriter.Create(stream))
			using (WriteContext c = new WriteContext(writer, ChartConstants.ChartNamespace, chartPart))
			{
				c.WriteElement(chartSpace);
			}
			return part.CreateRelationship(PackUriHelper.GetRelativeUri(part.Uri, uri), TargetMode.Internal, ChartConstants.ChartRelationshipType).Id;
		}
	}
}
