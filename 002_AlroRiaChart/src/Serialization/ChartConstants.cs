using AlroRia.Core.Serialization;

namespace AlroRia.Chart.Serialization
{
	/// <summary>
	/// The DrawingML chart namespace and the part it is stored in, so readers and writers of chart
	/// parts agree on prefixes.
	/// </summary>
	public static class ChartConstants
	{
		public const string ChartNamespaceUri = "http://schemas.openxmlformats.org/drawingml/2006/chart";
		public static readonly XmlNamespace ChartNamespace = new XmlNamespace("c", ChartNamespaceUri);
		public const string ChartContentType = "application/vnd.openxmlformats-officedocument.drawingml.chart+xml";
		public const string ChartRelationshipType = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/chart";
	}
}
