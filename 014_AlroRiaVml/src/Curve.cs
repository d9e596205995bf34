/*
 * Reads and writes a curve shape, keeping its four point attributes as raw strings. Also defines
 * ShapeElement, the base for child elements of a shape. ShapeElement routes the serialization
 * interface to internal ReadXmlCore and WriteXmlCore overrides. Its static ReadShapeElement picks
 * the element class from the reader's current local name, and ShapeBase calls it to fill its child
 * list.
 */
namespace AlroRia.Vml
{
	using AlroRia.Vml.Serialization;
	using System;
	using System.Linq;
	using System.Runtime.CompilerServices;
	using AlroRia.Core.Serialization;
	using AlroRia.Core;

	internal class Curve : ShapeBase
	{
		string _from;
		string _control1;
		string _control2;
		string _to;


		public override void ReadXml(ReadContext context)
		{
			using (var c = context.Read(VmlConstants.VmlNamespace + "curve"))
			{
				// The points are stored without parsing, so WriteXml writes back exactly the text
				// that was read.
				this._from = c.GetOptionalString("from");
				this._control1 = c.GetOptionalString("control1");
				this._control2 = c.GetOptionalString("control2");
				this._to = c.GetOptionalString("to");

				this.ReadXmlContent(c);
			}
		}

		public override void WriteXml(WriteContext context)
		{
			using (var c = context.Write(VmlConstants.VmlNamespace + "curve"))
			{
				c.SetOptionalString("from", this._from);
				c.SetOptionalString("control1", this._control1);
				c.SetOptionalString("control2", this._control2);
				c.SetOptionalString("to", this._to);

				this.WriteXmlContent(c);
			}
		}
	}

	/// <summary>
	/// The explicit interface implementations keep ReadXml and WriteXml off the public surface, and
	/// subclasses do the work in the internal Core methods.
	/// </summary>
	public abstract class ShapeElement : IOfficeXmlSerializable
	{
		void IOfficeXmlSerializable.ReadXml(ReadContext context)
		{
			this.ReadXmlCore(context);
		}

		void IOfficeXmlSerializable.WriteXml(WriteContext context)
		{
			this.WriteXmlCore(context);
		}

		internal abstract void ReadXmlCore(ReadContext context);
		internal abstract void WriteXmlCore(WriteContext context);

		/// <summary>
		/// Dispatches on the local name alone, so the namespace is not checked: for example, any
		/// element named "fill" maps to Fill. Matching is case-sensitive, so "ClientData" matches
		/// only with that exact capitalization.
		/// </summary>
		internal static ShapeElement ReadShapeElement(ReadContext context)
		{
			switch (context.ReaderLocalName)
			{
				// A null local name yields null instead of throwing.
				case null:
					return null;

				case "path":
					return context.ReadElement<Path>();

				case "formulas":
					return context.ReadElement<Formulas>();

				case "handles":
					return context.ReadElement<Handles>();

				case "fill":
					return context.ReadElement<Fill>();

				case "stroke":
					return context.ReadElement<Stroke>();

				case "shadow":
					return context.ReadElement<Shadow>();

				case "textbox":
					return context.ReadElement<TextBox>();

				case "textpath":
					return context.ReadElement<TextPath>();

				case "imagedata":
					return context.ReadElement<ImageData>();


				case "skew":
					return context.ReadElement<AlroRia.Vml.Drawing.Skew>();

				case "extrusion":
					return context.ReadElement<AlroRia.Vml.Drawing.Extrusion>();

				case "callout":
					return context.ReadElement<AlroRia.Vml.Drawing.Callout>();

				case "lock":
					return context.ReadElement<AlroRia.Vml.Drawing.Lock>();

				case "clippath":
					return context.ReadElement<AlroRia.Vml.Drawing.ClipPath>();

				case "signatureline":
					return context.ReadElement<AlroRia.Vml.Drawing.SignatureLine>();

				case "wrap":
					return context.ReadElement<AlroRia.Vml.Word.Wrap>();

				case "anchorlock":
					return context.ReadElement<AlroRia.Vml.Word.AnchorLock>();

				case "complex":
					return context.ReadElement<AlroRia.Vml.Drawing.Complex>();

				case "bordertop":
					return context.ReadElement<AlroRia.Vml.Word.BorderTop>();

				case "borderbottom":
					return context.ReadElement<AlroRia.Vml.Word.BorderBottom>();

				case "borderleft":
					return context.ReadElement<AlroRia.Vml.Word.BorderLeft>();

				case "borderright":
					return context.ReadElement<AlroRia.Vml.Word.BorderRight>();

				case "ClientData":
					return context.ReadElement<AlroRia.Vml.Spreadsheet.ClientData>();

				case "textdata":
					return context.ReadElement<AlroRia.Vml.Presentation.TextData>();

				case "ink":
					return context.ReadElement<AlroRia.Vml.Drawing.Ink>();

				case "iscomment":
					return context.ReadElement<IsComment>();

				case "recolorinfo":
					return context.ReadElement<ReColorInfo>();

				case "tag":
					return context.ReadElement<PowerpointTag>();

				// Any other name throws NotSupportedException carrying that name, so an
				// unrecognized child element is reported here rather than passed over.
				default:
					throw new NotSupportedException(context.ReaderLocalName);

			}
		}
	}
}
