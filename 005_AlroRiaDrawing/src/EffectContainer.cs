/*
 * Holds an effect container's list of effects with its optional type and name. Both directions run
 * through the explicit IOfficeXmlSerializableAs methods, so the same code serves any element name,
 * while the Effect overrides fix it to "cont". Reading refills the list in place, taking effects
 * until ReadOptionalEffect returns null.
 */
using System.Collections.Generic;
using AlroRia.Core.Serialization;

namespace AlroRia.Drawing
{
	/// <summary>
	/// A container of effects: "effectDag" at the top, "cont" when nested. Siblings ("sib") apply
	/// each to the input; a tree applies them one after the other.
	/// </summary>
	public class EffectContainer : Effect, IOfficeXmlSerializableAs
	{
		string type = "sib";
		string name;
		/// <summary>
		/// Readonly with a getter only: callers edit this list in place rather than replace it.
		/// </summary>
		readonly List<Effect> effects = new List<Effect> ();

		public string Type {
			get { return type; }
			set { type = value; }
		}

		public string Name {
			get { return name; }
			set { name = value; }
		}

		public List<Effect> Effects {
			get { return effects; }
		}

		internal override void ReadXmlCore (ReadContext context)
		{
			((IOfficeXmlSerializableAs)this).ReadXmlAs ("cont", context);
		}

		internal override void WriteXmlCore (WriteContext context)
		{
			((IOfficeXmlSerializableAs)this).WriteXmlAs ("cont", context);
		}

		void IOfficeXmlSerializableAs.ReadXmlAs (string elementName, ReadContext context)
		{
			using (var child = context.Read (elementName))
			{
				Type = child.GetOptionalString ("type", "sib");
				Name = child.GetOptionalString ("name");
				// Clearing first keeps a second read from appending to the effects left by an
				// earlier one.
				Effects.Clear ();
				Effect e;
				while ((e = ReadOptionalEffect (child)) != null)
					Effects.Add (e);
			}
		}

		void IOfficeXmlSerializableAs.WriteXmlAs (string elementName, WriteContext context)
		{
			using (var child = context.Write (elementName))
			{
				child.SetOptionalString ("type", Type, "sib");
				child.SetOptionalString ("name", Name);
				child.WriteElements (Effects);
			}
		}
	}
}
