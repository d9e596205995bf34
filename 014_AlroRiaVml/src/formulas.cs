/*
 * Reads a "formulas" element whose "f" children each carry an "eqn" attribute, and writes them
 * back in list order.
 */
using System.Collections.Generic;
using AlroRia.Core.Serialization;

namespace AlroRia.Vml
{
	public class Formulas : ShapeElement
	{
		internal const string xmlName = "formulas";

		public List<string> Equations
		{
			get { return _equations; }
		}

		internal override void ReadXmlCore(ReadContext context)
		{
			using (ReadContext s = context.Read(xmlName))
			{
				// Each pass consumes one "f" child and the loop stops at the first child with
				// another name. Equations are appended to the existing list and it is never
				// cleared, so a second read adds to the earlier entries.
				while (s.ReaderLocalName == "f")
				{
					using (ReadContext eqn = s.Read("f"))
						Equations.Add(eqn.GetString("eqn"));
				}
			}
		}

		internal override void WriteXmlCore(WriteContext context)
		{
			using (WriteContext s = context.Write(xmlName))
			{
				foreach (string eqn in Equations)
				{
					using (WriteContext eq = s.Write("f"))
					{
						eq.SetString("eqn", eqn);
					}
				}
			}
		}

		private readonly List<string> _equations = new List<string>();
	}
}
