using System.Windows.Media;
using AlroRia.Core.Serialization;

namespace AlroRia.Drawing
{
	/// <summary>
	/// One step of a colour's transform chain, read and written as its own element.
	/// </summary>
	public abstract class ColorTransform : IOfficeXmlSerializable
	{
		internal abstract void ReadXmlCore (ReadContext context);

		internal abstract void WriteXmlCore (WriteContext context);

		/// <summary>
		/// The colour after this step; a step without effect on display gives it back.
		/// </summary>
		internal virtual Color Apply (Color color)
		{
			return color;
		}

		void IOfficeXmlSerializable.ReadXml (ReadContext context)
		{
			ReadXmlCore (context);
		}

		void IOfficeXmlSerializable.WriteXml (WriteContext context)
		{
			WriteXmlCore (context);
		}

		/// <summary>
		/// Returns null when the current element is not a transform, which ends the chain.
		/// </summary>
		internal static ColorTransform ReadColorTransform (ReadContext context)
		{
			var name = context.ReaderLocalName;
			ColorTransform t;
			if (name == "gamma")
				t = new GammaTransform ();
			else if (ValueColorTransform.IsTransformName (name))
				t = new ValueColorTransform (name);
			else
				return null;
			t.ReadXmlCore (context);
			return t;
		}
	}
}
