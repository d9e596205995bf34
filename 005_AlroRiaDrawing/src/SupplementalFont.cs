using AlroRia.Core.Serialization;

namespace AlroRia.Drawing
{
	/// <summary>
	/// The font of a theme for one script ("font"), such as "Jpan" or "Arab".
	/// </summary>
	public class SupplementalFont : IOfficeXmlSerializable
	{
		string script;
		string typeface;

		public string Script {
			get { return script; }
			set { script = value; }
		}

		public string Typeface {
			get { return typeface; }
			set { typeface = value; }
		}

		void IOfficeXmlSerializable.ReadXml (ReadContext context)
		{
			using (var child = context.Read ("font")) {
				Script = child.GetString ("script");
				Typeface = child.GetString ("typeface");
			}
		}

		void IOfficeXmlSerializable.WriteXml (WriteContext context)
		{
			using (var child = context.Write ("font")) {
				child.SetString ("script", Script);
				child.SetString ("typeface", Typeface);
			}
		}
	}
}
