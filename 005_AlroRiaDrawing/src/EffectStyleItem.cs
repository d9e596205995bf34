/*
 * Holds one effect style, made of its effect properties plus optional 3D scene and shape settings,
 * and maps it to an "effectStyle" element. Reading first calls ReadEffectProperties, which yields
 * null unless the current child is "effectLst" or "effectDag", then reads "scene3d" and "sp3d".
 * Writing emits all three, in the same order, as optional elements.
 */
using System.Windows.Media;
using AlroRia.Core;
using AlroRia.Core.Serialization;

namespace AlroRia.Drawing
{
	public class EffectStyleItem : IOfficeXmlSerializable
	{
		EffectProperties effectProperties;		public EffectProperties EffectProperties {
			get { return effectProperties; }
			set { effectProperties = value; }
		}

		Scene3D scene3D;		public Scene3D Scene3D {
			get { return scene3D; }
			set { scene3D = value; }
		}

		Shape3D shape3D;		public Shape3D Shape3D {
			get { return shape3D; }
			set { shape3D = value; }
		}

		void IOfficeXmlSerializable.ReadXml (ReadContext context)
		{
			using (var child = context.Read ("effectStyle")) {
				this.EffectProperties = EffectProperties.ReadEffectProperties (child);
				this.Scene3D = child.ReadOptionalElement<Scene3D> ("scene3d");
				this.Shape3D = child.ReadOptionalElement<Shape3D> ("sp3d");
			}
		}

		void IOfficeXmlSerializable.WriteXml (WriteContext context)
		{
			using (var child = context.Write ("effectStyle")) {
				child.WriteOptionalElement (this.EffectProperties);
				child.WriteOptionalElement (this.Scene3D);
				child.WriteOptionalElement (this.Shape3D);
			}
		}
	}
}
