/*
 * Holds up to eight optional effects, any of which may be null, and maps them to an "effectLst"
 * element. Reading and writing walk the effects in one fixed order: blur, fill overlay, glow,
 * inner shadow, outer shadow, preset shadow, reflection and soft edge. Only the outer shadow can
 * become a WPF BitmapEffect.
 */
using System.Windows.Media;
using System.Windows.Media.Effects;
using AlroRia.Core.Serialization;

namespace AlroRia.Drawing
{
	public class EffectList : EffectProperties
	{
		PresetShadowEffect prstShdw;		public PresetShadowEffect PresetShadow {
			get { return prstShdw; }
			set { prstShdw = value; }
		}

		GlowEffect glow;		public GlowEffect Glow {
			get { return glow; }
			set { glow = value; }
		}

		FillOverlayEffect fillOverlay;
		public FillOverlayEffect FillOverlay {
			get { return fillOverlay; }
			set { fillOverlay = value; }
		}

		OuterShadowEffect outerShadow;		public OuterShadowEffect OuterShadow {
			get { return outerShadow; }
			set { outerShadow = value; }
		}
		InnerShadowEffect innerShadow;		public InnerShadowEffect InnerShadow {
			get { return innerShadow; }
			set { innerShadow = value; }
		}

		ReflectionEffect reflection;		public ReflectionEffect Reflection {
			get { return reflection; }
			set { reflection = value; }
		}

		BlurEffect blur;		public BlurEffect Blur {
			get { return blur; }
			set { blur = value; }
		}

		SoftEdgesEffect softEdge;		public SoftEdgesEffect SoftEdge {
			get { return softEdge; }
			set { softEdge = value; }
		}

		/// <summary>
		/// Returns the current OuterShadow as a BitmapEffect
		/// </summary>
		/// <returns>the outer shadow as a BitmapEffect, or null when there is no outer shadow</returns>
		public BitmapEffect BitmapEffect (ColorScheme colorScheme)
		{
			// Every effect other than the outer shadow is ignored here, so the result depends only
			// on OuterShadow and the color scheme passed in.
			if (OuterShadow != null) return OuterShadow.BitmapEffect (colorScheme);
			return null;
		}

		internal override void ReadXmlCore (ReadContext context)
		{
			using (var child = context.Read ("effectLst"))
			{
				// This read order matches the write order below; keep the two lists aligned when
				// adding an effect.
				Blur = child.ReadOptionalElement<BlurEffect> ("blur");
				FillOverlay = child.ReadOptionalElement<FillOverlayEffect> ("fillOverlay");
				Glow = child.ReadOptionalElement<GlowEffect> ("glow");
				InnerShadow = child.ReadOptionalElement<InnerShadowEffect> ("innerShdw");
				OuterShadow = child.ReadOptionalElement<OuterShadowEffect> ("outerShdw");
				PresetShadow = child.ReadOptionalElement<PresetShadowEffect> ("prstShdw");
				Reflection = child.ReadOptionalElement<ReflectionEffect> ("reflection");
				SoftEdge = child.ReadOptionalElement<SoftEdgesEffect> ("softEdge");
			}
		}

		internal override void WriteXmlCore (WriteContext context)
		{
			using (var child = context.Write ("effectLst"))
			{
				// Each property, including a null one, is passed to WriteOptionalElement.
				child.WriteOptionalElement (Blur);
				child.WriteOptionalElement (FillOverlay);
				child.WriteOptionalElement (Glow);
				child.WriteOptionalElement (InnerShadow);
				child.WriteOptionalElement (OuterShadow);
				child.WriteOptionalElement (PresetShadow);
				child.WriteOptionalElement (Reflection);
				child.WriteOptionalElement (SoftEdge);
			}
		}
	}
}
