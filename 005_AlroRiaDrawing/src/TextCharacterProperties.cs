/*
 * Holds the character-level formatting of a DrawingML text run and carries it two ways: ReadXmlAs
 * and WriteXmlAs round-trip an element of a caller-chosen name, attribute by attribute and child
 * by child, and the Style property and ApplyTo turn a subset into WPF TextElement values. Nullable
 * fields stand for attributes that may be absent; reading leaves them null when absent, and the
 * WPF helpers skip null values so that formatting stays inherited. Font size is the one value
 * converted, between hundredths of a point in XML and device-independent pixels in memory.
 */
using AlroRia.Core.Serialization;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.Windows.Documents;
using AlroRia.Drawing.Serialization;

namespace AlroRia.Drawing
{
    public class TextCharacterProperties : IOfficeXmlSerializableAs
    {
        #region Fields

        private TextUnderlineFillBase _TextUnderlineFill;
        private TextUnderlineLine _TextUnderlineLine;
        private string altLang;
        /// <summary>
        /// Null means the run sets no weight; only a non-null value becomes a FontWeight setter.
        /// </summary>
        private bool? b;
        private int? baseline;
        private TextCapsType cap;
        private FontFamily cs;
        private FontFamily ea;
        private EffectProperties effectProperties;
        private bool err;
        private FillProperties fFillProperties;
        /// <summary>
        /// Kept in WPF device-independent pixels (1/96 inch), not the XML's hundredths of a point;
        /// the conversion happens in ReadXmlAs and WriteXmlAs.
        /// </summary>
        private double? fontSize;
        private ColorBase highlight;
        private Hyperlink hlinkClick;
        private bool? i;
        private int? kern;
        private bool _kumimoji;
        private string lang;
        private FontFamily latin;
        private LineProperties ln;
        private bool noProof;
        private bool normalizeH;
        private int smtId;
        private int? spc;
        private TextStrikeType strike;
        private FontFamily sym;
        private TextUnderlineType u;

        /// <summary>
        /// Read and written only to carry extension data through a round trip; no property exposes
        /// it.
        /// </summary>
        private OfficeArtExtensionList  extLst;

        private Hyperlink  hlinkMouseOver;

        #endregion

        #region Properties

        public Hyperlink HyperlinkClick
        {
            get { return hlinkClick; }
            set { hlinkClick = value; }
        }


        /// <summary>
        /// The value goes straight into TextElement.FontSizeProperty, so it is in pixels; a caller
        /// who sets points gets text at three quarters of the intended size.
        /// </summary>
        public double? FontSize
        {
            get { return fontSize; }
            set { fontSize = value; }
        }

        public FontFamily Latin
        {
            get { return latin; }
            set { latin = value; }
        }
        public FontFamily EastAsian
        {
            get { return ea; }
            set { ea = value; }
        }
        public FontFamily Cs
        {
            get { return cs; }
            set { cs = value; }
        }
        public FontFamily Sym
        {
            get { return sym; }
            set { sym = value; }
        }

        public bool Kumimoji
        {
            get { return _kumimoji; }
            set { _kumimoji = value; }
        }
        public string Language
        {
            get { return lang; }
            set { lang = value; }
        }
        public string AlternateLanguage
        {
            get { return altLang; }
            set { altLang = value; }
        }

        public bool? Bold
        {
            get { return b; }
            set { b = value; }
        }
        public bool? Italic
        {
            get { return i; }
            set { i = value; }
        }
        public TextUnderlineType Underline
        {
            get { return u; }
            set { u = value; }
        }
        public TextStrikeType Strike
        {
            get { return strike; }
            set { strike = value; }
        }
        public int? Kern
        {
            get { return kern; }
            set { kern = value; }
        }
        
        public TextCapsType Capitalization
        {
            get { return cap; }
            set { cap = value; }
        }
        public int? Spacing
        {
            get { return spc; }
            set { spc = value; }
        }
        public bool NormalizedHeight
        {
            get { return normalizeH; }
            set { normalizeH = value; }
        }
        public int? Baseline
        {
            get { return baseline; }
            set { baseline = value; }
        }
        public bool NoProof
        {
            get { return noProof; }
            set { noProof = value; }
        }
        public bool Dirty
        {
            get { return dirty; }
            set { dirty = value; }
        }
        public bool SpellingError
        {
            get { return err; }
            set { err = value; }
        }
        public bool SmartTagClean
        {
            get { return smtClean; }
            set { smtClean = value; }
        }
        public int SmartTagId
        {
            get { return smtId; }
            set { smtId = value; }
        }

        public LineProperties LineProperties
        {
            get { return ln; }
            set { ln = value; }
        }
        public FillProperties FillProperties
        {
            get { return fFillProperties; }
            set { fFillProperties = value; }
        }
        public EffectProperties EffectProperties
        {
            get { return effectProperties; }
            set { effectProperties = value; }
        }
        public ColorBase Highlight
        {
            get { return highlight; }
            set { highlight = value; }
        }
        public TextUnderlineLine TextUnderlineLine
        {
            get { return _TextUnderlineLine; }
            set { _TextUnderlineLine = value; }
        }
        public TextUnderlineFillBase TextUnderlineFill
        {
            get { return _TextUnderlineFill; }
            set { _TextUnderlineFill = value; }
        }

        #endregion
        #region Style

        /// <summary>
        /// Builds a fresh Style on every get, so later changes to this object do not reach a Style
        /// fetched earlier. It carries only size, Latin family, weight and italic style; fill is
        /// left out, unlike ApplyTo.
        /// </summary>
        public Style Style
        {
            get
            {
                var s = new Style();
                foreach (var item in GetAllSetters())
                {
                    s.Setters.Add(item);
                }
                return s;
            }
        }
        #endregion

        #region IOfficeXmlSerializable Members

        /// <summary>
        /// Reads the attributes first and then the children, in the same sequence WriteXmlAs writes
        /// them.
        /// </summary>
        void IOfficeXmlSerializableAs.ReadXmlAs(string name, ReadContext context)
        {
            using (ReadContext reader = context.Read(name))
            {
                this.Kumimoji = reader.GetOptionalBoolean("kumimoji", false);
                this.lang = reader.GetOptionalString("lang");
                this.altLang = reader.GetOptionalString("altLang");


                // sz is in hundredths of a point: dividing by 100 gives points and multiplying by
                // 96/72 gives pixels, so sz=1800 becomes 18 pt and then 24.0.
                int? val = reader.GetOptionalInteger("sz");

                if (val.HasValue)
                {
                    this.FontSize = ((double)val.Value / 100) * (4.0 / 3.0) ;
                }
                else
                    this.FontSize = null;


                // Bold and italic have no default, so an absent attribute stays null and
                // inherits.
                this.b = reader.GetOptionalBoolean("b");
                this.i = reader.GetOptionalBoolean("i");
                // Enum attributes fall back to None, NoStrike and None when absent, so unlike bold
                // and italic they are never left unset.
                this.u = reader.GetOptionalEnum("u", TextUnderlineType.None);
                this.strike = reader.GetOptionalEnum("strike", TextStrikeType.NoStrike);
                this.kern = reader.GetOptionalInteger("kern");
                this.cap = reader.GetOptionalEnum("cap", TextCapsType.None);
                this.spc = reader.GetOptionalInteger("spc");
                this.normalizeH = reader.GetOptionalBoolean("normalizeH", false);
                this.baseline = reader.GetOptionalInteger("baseline");
                this.noProof = reader.GetOptionalBoolean("noProof", false);
                this.dirty = reader.GetOptionalBoolean("dirty", true);
                this.err = reader.GetOptionalBoolean("err", false);
                this.smtClean = reader.GetOptionalBoolean("smtClean", true);
                this.smtId = reader.GetOptionalInteger("smtId", 0);
                // Children follow in the order ln, fill, effect, highlight, underline line,
                // underline fill, the four fonts, the two hyperlinks and extLst, which is also the
                // order WriteXmlAs emits.
                this.LineProperties = reader.ReadOptionalElement<LineProperties>("ln");
                this.FillProperties = FillProperties.ReadFillProperties(reader);
                this.EffectProperties = EffectProperties.ReadEffectProperties(reader);
                this.Highlight = ColorBase.ReadOptionalColorAs("highlight", reader);

                //TextUnderlineFillProperties, TextUnderlineLineProperties
                this.TextUnderlineLine = TextUnderlineLine.ReadTextUnderlineLine(reader);
                this.TextUnderlineFill = TextUnderlineFillBase.ReadTextUnderlineFill(reader);


                //TextFonts
                this.Latin = TextFont.ReadOptionalFontFamily("latin", reader);
                this.EastAsian = TextFont.ReadOptionalFontFamily("ea", reader);
                this.Cs = TextFont.ReadOptionalFontFamily("cs", reader);
                this.Sym = TextFont.ReadOptionalFontFamily("sym", reader);

                // Both links share the Hyperlink type and differ only in the element name passed
                // to the As variant.
                this.HyperlinkClick = reader.ReadOptionalElementAs<Hyperlink>("hlinkClick");
                this.HyperlinkMouseOver = reader.ReadOptionalElementAs<Hyperlink>("hlinkMouseOver");
                this.extLst = reader.ReadOptionalElement<OfficeArtExtensionList>("extLst");
            }
        }

        /// <summary>
        /// Protected, unlike HyperlinkClick, so only this class and its subclasses can reach the
        /// mouse-over link; it still round-trips through ReadXmlAs and WriteXmlAs.
        /// </summary>
        protected Hyperlink HyperlinkMouseOver
        {
            get { return hlinkMouseOver; }
            set { hlinkMouseOver = value; }
        }

        /// <summary>
        /// Mirrors ReadXmlAs: every optional attribute is given the same default that the read side
        /// uses, and children come out in the same order.
        /// </summary>
        void IOfficeXmlSerializableAs.WriteXmlAs(string name, WriteContext context)
        {
            using (WriteContext writer = context.Write(name))
            {
                writer.SetOptionalBoolean("kumimoji", this.Kumimoji, false);
                writer.SetOptionalString("lang", this.lang);
                writer.SetOptionalString("altLang", this.altLang);

                // With FontSize null no sz attribute is written, so reading it back yields null
                // again.
                if (this.FontSize.HasValue)
                {
                    // Inverse of the read conversion: 24.0 px times 100 gives 2400, divided by 4/3
                    // gives 1800. Math.Round absorbs the floating error of the 4/3 factor, but a
                    // size that is not a whole number of hundredths of a point comes back slightly
                    // changed.
                    int val = (int)Math.Round((this.FontSize.Value * 100.0)/((4.0/3.0)));
                    writer.SetInteger("sz", val);
                }
                writer.SetOptionalBoolean("b", this.b);
                writer.SetOptionalBoolean("i", this.i);
                writer.SetOptionalEnum("u", this.u, TextUnderlineType.None);
                writer.SetOptionalEnum("strike", this.strike, TextStrikeType.NoStrike);
                writer.SetOptionalInteger("kern", this.kern);
                writer.SetOptionalEnum("cap", this.cap, TextCapsType.None);
                writer.SetOptionalInteger("spc", this.spc);
                writer.SetOptionalBoolean("normalizeH", this.normalizeH, false);
                writer.SetOptionalInteger("baseline", this.baseline);
                writer.SetOptionalBoolean("noProof", this.noProof, false);
                writer.SetOptionalBoolean("dirty", this.dirty, true);
                writer.SetOptionalBoolean("err", this.err, false);
                writer.SetOptionalBoolean("smtClean", this.smtClean, true);
                writer.SetOptionalInteger("smtId", this.smtId, 0);
                writer.WriteOptionalElement(this.LineProperties);
                writer.WriteOptionalElement(this.FillProperties);
                writer.WriteOptionalElement(this.EffectProperties);
                // Highlight goes through the color's own WriteXmlAs with the element name,
                // matching ReadOptionalColorAs on the read side, and only when it is set.
                if (this.highlight != null)
                    this.highlight.WriteXmlAs(writer, "highlight");
                writer.WriteOptionalElement(this.TextUnderlineLine);
                writer.WriteOptionalElement(this.TextUnderlineFill);


                // The latin font goes through WriteFontFamily behind an explicit null check, while
                // the other three fonts use the optional writer.
                if (this.Latin != null)
                    TextFont.WriteFontFamily(latin, "latin", writer);
                TextFont.WriteOptionalFontFamily(this.EastAsian, "ea", writer);
                TextFont.WriteOptionalFontFamily(this.cs, "cs", writer);
                TextFont.WriteOptionalFontFamily(this.Sym, "sym", writer);

                writer.WriteOptionalElementAs(this.HyperlinkClick, "hlinkClick");
                writer.WriteOptionalElementAs(this.HyperlinkMouseOver, "hlinkMouseOver");
                writer.WriteOptionalElement(this.extLst);
            }
        }

        /// <summary>
        /// Yields one Setter for each formatting value that is set and skips nulls, so the target
        /// inherits the rest. Unlike GetAllSetters it also maps FillProperties to the Foreground
        /// brush, resolved against the given color scheme. Example: Bold=false and Italic=null
        /// yield a Normal FontWeight setter and no FontStyle setter.
        /// </summary>
        IEnumerable<Setter> GetPropertyValues(ColorScheme colorScheme)
        {
            if (Bold != null)
                yield return new Setter(TextElement.FontWeightProperty, Bold.Value ? FontWeights.Bold : FontWeights.Normal);
            if (FillProperties != null)
                yield return new Setter(TextElement.ForegroundProperty, this.FillProperties.ToBrush(colorScheme));
            if (Latin != null)
                yield return new Setter(TextElement.FontFamilyProperty, Latin);
            if (FontSize != null)
                yield return new Setter(TextElement.FontSizeProperty, this.FontSize.Value);
            if(Italic != null)
                yield return new Setter(TextElement.FontStyleProperty, Italic.Value ? FontStyles.Italic : FontStyles.Normal);
        }

        /// <summary>
        /// Writes each setter's value straight onto the inline as a local value, passing null as
        /// the color scheme, so the foreground brush comes from FillProperties.ToBrush without a
        /// scheme.
        /// </summary>
        internal void ApplyTo(Inline inline)
        {
            foreach (var item in this.GetPropertyValues(null))
            {
                inline.SetValue(item.Property, item.Value);
            }
        }

        /// <summary>
        /// Feeds the Style property and covers size, Latin family, weight and italic only, each
        /// skipped when null.
        /// </summary>
        IEnumerable<Setter> GetAllSetters()
        {
            if (FontSize != null)
                yield return new Setter(TextElement.FontSizeProperty, this.FontSize.Value);
            if (Latin != null)
                yield return new Setter(TextElement.FontFamilyProperty, Latin);
            if (Bold != null)
                yield return new Setter(TextElement.FontWeightProperty, Bold.Value ? FontWeights.Bold : FontWeights.Normal);
            if(Italic != null)
                yield return new Setter(TextElement.FontStyleProperty, Italic.Value ? FontStyles.Italic : FontStyles.Normal);
        }


        #endregion
        #region IOfficeXmlSerializable Members
        /// <summary>
        /// Both flags start true, the same default ReadXmlAs applies when their attributes are
        /// absent and the default WriteXmlAs passes, so a new instance matches one read from a bare
        /// element.
        /// </summary>
        private bool dirty = true;
        private bool smtClean = true;

        #endregion
    }

}
