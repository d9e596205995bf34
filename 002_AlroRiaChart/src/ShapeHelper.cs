using AlroRia.Core.Serialization;
using AlroRia.Drawing;

namespace AlroRia.Chart
{
	/// <summary>
	/// Reads the shapes that a graphic may hold: pictures, groups and graphic frames.
	/// </summary>
	internal class ShapeHelper : IShapeReader
	{
		public IOfficeXmlSerializable ReadContent(ReadContext context)
		{
			switch (context.ReaderLocalName)
			{
				case "pic":
					return context.ReadElement<Picture>();
				case "grpSp":
					return context.ReadElement<GroupShape>();
				case "graphicFrame":
					return context.ReadElement<GraphicFrame>();
				default:
					return null;
			}
		}
	}
}
