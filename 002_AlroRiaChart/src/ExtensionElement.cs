using AlroRia.Core.Serialization.Xml;

namespace AlroRia.Chart
{
	/// <summary>
	/// The extension list ("extLst") closing a chart element, kept as read.
	/// </summary>
	public class ExtensionElement : ExtensionList
	{
	}
}
