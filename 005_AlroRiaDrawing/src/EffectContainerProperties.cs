/*
 * Wraps an effect container, created with the object so it is never null, and serializes it as
 * "effectDag" by calling the container's explicit IOfficeXmlSerializableAs methods with that fixed
 * name.
 */
using System.Windows.Media;
using AlroRia.Core;
using AlroRia.Core.Serialization;

namespace AlroRia.Drawing
{
	public class EffectContainerProperties : EffectProperties
	{
		EffectContainer cont = new EffectContainer ();

		internal override void ReadXmlCore (ReadContext context)
		{
			IOfficeXmlSerializableAs ee = cont;
			ee.ReadXmlAs("effectDag",context);
		}

		internal override void WriteXmlCore (WriteContext context)
		{
			IOfficeXmlSerializableAs ee = cont;
			ee.WriteXmlAs ("effectDag", context);
		}	
	}
}
