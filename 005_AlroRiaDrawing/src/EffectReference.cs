/*
 * Holds one reference string and maps it to the "ref" attribute of an "effect" element, reading
 * and writing only that value.
 */
using System.Windows;
using System.Windows.Media;
using AlroRia.Core;
using AlroRia.Core.Serialization;

namespace AlroRia.Drawing
{
	public class EffectReference : Effect
	{
		string _ref;		public string Ref {
			get { return _ref; }
			set { _ref = value; }
		}

		internal override void ReadXmlCore (ReadContext context)
		{
			using (var child = context.Read ("effect"))
				Ref = child.GetString ("ref");
		}
		
		internal override void WriteXmlCore (WriteContext context)
		{
			using (var child = context.Write ("effect"))
				child.SetString ("ref", Ref);
		}
	}
}
