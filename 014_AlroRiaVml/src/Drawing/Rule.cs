/*
 * Reads and writes an r element: a required id, the optional type, how and idref attributes, then
 * any proxy children that follow.
 */
namespace AlroRia.Vml.Drawing
{
	using AlroRia.Vml.Serialization;
	using System.Collections.Generic;
	using System.Runtime.CompilerServices;
	using System.Text;
	using AlroRia.Core.Serialization;

	class Rule : IOfficeXmlSerializable
	{
		string id;
		RuleType? type;
		HorizontalRuleAlignment? how;
		string idref;

		public void ReadXml(ReadContext context)
		{
			using (var c = context.Read("r"))
			{
				this.id = c.GetString("id");
				this.type = c.GetOptionalEnum<RuleType>("type");
				this.how = c.GetOptionalEnum<HorizontalRuleAlignment>("how");
				this.idref = c.GetOptionalString("idref");

				// The list is cleared first, so reading again replaces the proxies instead of
				// appending to those from an earlier element.
				this.proxies.Clear();
				this.proxies.AddRange(c.ReadOptionalWhile<Proxy>("proxy"));

			}
		}

		public void WriteXml(WriteContext context)
		{
			using (var c = context.Write("r"))
			{
				c.SetString("id", this.id);
				c.SetOptionalEnum<RuleType>("type", this.type);
				c.SetOptionalEnum<HorizontalRuleAlignment>("how", this.how);
				c.SetOptionalString("idref", this.idref);

				c.WriteElements(this.proxies);
			}
		}

		/// <summary>
		/// The list is created with the object, so it is never null and WriteXml works on a rule
		/// that was never read.
		/// </summary>
		List<Proxy> proxies = new List<Proxy>();
	}
}
