/*
 * Holds DrawingML paragraph properties ("pPr" and similar elements): margins, indent, level,
 * alignment, line and paragraph spacing, bullet color, size, font and glyph, tab stops and default
 * run properties. The reader reads from one position forward, so ReadXmlAs reads each optional
 * child in a fixed order by checking the current element name, and WriteXmlAs writes them in the
 * same order. Bullet color and bullet font each have a "follows text" flag, and their setters keep
 * the flag and the explicit value from being set together. GetAllSetters turns the properties into
 * WPF setters for TextParagraph's WPF conversion.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using AlroRia.Core.Serialization;

namespace AlroRia.Drawing
{
    public class TextParagraphProperties : 
        IOfficeXmlSerializableAs
    {
        /// <summary>
        /// Read-only collection, so TabStops is never null. Reading a "tabLst" clears it and fills
        /// it again rather than replacing it.
        /// </summary>
        readonly ObservableCollection<TextTabStop> tabLst = new ObservableCollection<TextTabStop>();
        TextFont _bulletFont;
        TextAlignType? algn;
        TextBulletSize textBulletSize;
        TextBulletSize bulletSize;
        TextCharacterProperties defRPr;
        /// <summary>
        /// A plain int rather than a nullable like the margins. A missing "indent" attribute reads
        /// as 0.
        /// </summary>
        int indent;
        TextSpacing lnSpc;
        int? lvl;
        int? marL;
        int? marR;
        TextSpacing spcAft;
        TextSpacing spcBef;
        TextBullet textBullet;

        public ObservableCollection<TextTabStop> TabStops
        {
            get { return tabLst; }
        }

        public int? LeftMargin
        {
            get { return marL; }
            set { marL = value; }
        }

        public int? RightMargin
        {
            get { return marR; }
            set { marR = value; }
        }

        public TextAlignType? Alignment
        {
            get { return algn; }
            set { algn = value; }
        }

        public int Indent
        {
            get { return indent; }
            set { indent = value; }
        }

        public int? Level
        {
            get { return lvl; }
            set { lvl = value; }
        }

        public TextCharacterProperties DpfRPr
        {
            get { return defRPr; }
            set { defRPr = value; }
        }

        public TextBullet TextBullet
        {
            get { return textBullet; }
            set { textBullet = value; }
        }

        public TextSpacing LineSpacing
        {
            get { return lnSpc; }
            set { lnSpc = value; }
        }

        public TextSpacing SpacingBefore
        {
            get { return spcBef; }
            set { spcBef = value; }
        }

        public TextSpacing SpacingAfter
        {
            get { return spcAft; }
            set { spcAft = value; }
        }

        public TextBulletSize BulletSize
        {
            get { return bulletSize; }
            set { bulletSize = value; }
        }

        /// <summary>
        /// The order of the steps below follows the child element order. An element that is out of
        /// place is not found by the name check meant for it, and so it is not read there.
        /// </summary>
        void IOfficeXmlSerializableAs.ReadXmlAs(string name, ReadContext context)
        {
            using (var c = context.Read(name))
            {
                LeftMargin = c.GetOptionalInteger("marL");
                RightMargin = c.GetOptionalInteger("marR");
                // 0 is the default here and in the writer, so an absent attribute and 0 are
                // treated alike.
                Indent = c.GetOptionalInteger("indent", 0);
                Level = c.GetOptionalInteger("lvl");
                Alignment = c.GetOptionalEnum<TextAlignType>("algn");

                // ReadSpacing returns null and reads nothing when the current element is not the
                // named one, so each spacing is optional.
                lnSpc = TextSpacing.ReadSpacing("lnSpc", c);
                SpacingBefore = TextSpacing.ReadSpacing("spcBef", c);
                SpacingAfter = TextSpacing.ReadSpacing("spcAft", c);

                // "buClrTx" and "buClr" are alternatives. The setters used here also clear the
                // other value.
                if (c.ReaderLocalName == "buClrTx")
                {
                    using (var lc = c.Read("buClrTx"))
                    {
                        // The empty element carries no data. Opening and disposing it is enough to
                        // step past it.
                        BulletColorFollowsText = true;
                    }
                }
                else
                {
                    BulletColor = ColorBase.ReadOptionalColorAs("buClr", c);
                }

                // Sets only the TextBulletSize property. BulletSize is left unchanged.
                TextBulletSize = TextBulletSize.ReadTextBulletSize(c);

                if (c.ReaderLocalName == "buFontTx")
                {
                    using (var lc = c.Read("buFontTx"))
                    {
                        BulletFontFollowsText = true;
                    }
                }
                else
                {
                    BulletFont = c.ReadOptionalElementAs<TextFont>("buFont");
                }
                TextBullet = Drawing.TextBullet.ReadBullet(c);
                if (c.ReaderLocalName == "tabLst")
                {
                    using (var lc = c.Read("tabLst"))
                    {
                        // Clears first so tab stops already in the collection do not remain next
                        // to the ones read. The loop stops at the first child that is not "tab".
                        TabStops.Clear();
                        while (lc.ReaderLocalName == "tab")
                        {
                            TabStops.Add(lc.ReadElement<TextTabStop>());
                        }
                    }
                }
                DpfRPr = c.ReadOptionalElementAs<TextCharacterProperties>("defRPr");
                c.WarnIf("ext");
            }
        }
        /// <summary>
        /// Backed by the field textBulletSize, which is separate from the BulletSize property's field.
        /// Serialization uses only this one.
        /// </summary>
        public TextBulletSize TextBulletSize
        {
            get => textBulletSize;
            set => textBulletSize = value;
        }

        ColorBase _buClr;
        bool _buClrTx;

        /// <summary>
        /// Setting a non-null color turns BulletColorFollowsText off. Setting null leaves the flag
        /// as it is.
        /// </summary>
        public ColorBase BulletColor
        {
            get { return _buClr; }
            set
            {
                _buClr = value; if (value != null)
                    BulletColorFollowsText = false;
            }
        }

        /// <summary>
        /// Setting true drops any explicit bullet color. Setting false keeps the current color.
        /// </summary>
        public bool BulletColorFollowsText
        {
            get { return _buClrTx; }
            set   {
                _buClrTx = value; if (value)
                    _buClr = null;
            }
        }

        /// <summary>
        /// Setting a non-null font turns BulletFontFollowsText off, in the same way as BulletColor.
        /// </summary>
        public TextFont BulletFont
        {
            get { return _bulletFont; }
            set
            {
                _bulletFont = value;
                if (value != null)
                    _buFontTx = false;
            }
        }

        bool _buFontTx;

        /// <summary>
        /// Setting true clears the explicit bullet font, so at most one of the two is written.
        /// </summary>
        public bool BulletFontFollowsText
        {
            get { return _buFontTx; }
            set
            {
                _buFontTx = value;
                if (value)
                    _bulletFont = null;
            }
        }


        void IOfficeXmlSerializableAs.WriteXmlAs(string name, WriteContext context)
        {
            using (var c = context.Write(name))
            {
                c.SetOptionalInteger("marL", LeftMargin);
                c.SetOptionalInteger("marR", RightMargin);
                c.SetOptionalInteger("indent", Indent, 0);
                c.SetOptionalInteger("lvl", Level);
                c.SetOptionalEnum("algn", Alignment);

                c.WriteOptionalElementAs(lnSpc, "lnSpc");
                c.WriteOptionalElementAs(SpacingBefore, "spcBef");
                c.WriteOptionalElementAs(SpacingAfter, "spcAft");

                // Writes the empty "buClrTx" element when the flag is set. Otherwise it writes
                // "buClr" only when a color exists, and it writes nothing when neither is set.
                if (BulletColorFollowsText)
                {
                    using (var lc = c.Write("buClrTx"))
                    {
                    }
                }
                else if (BulletColor != null)
                {
                    BulletColor.WriteXmlAs(c, "buClr");
                }

                // The writer uses TextBulletSize, the same property the reader fills.
                c.WriteOptionalElement(TextBulletSize);
                if (BulletFontFollowsText)
                {
                    using (var lc = c.Write("buFontTx"))
                    {
                    }
                }
                else
                {
                    c.WriteOptionalElementAs(BulletFont, "buFont");
                }
                c.WriteOptionalElement(TextBullet);

                // A "tabLst" element is written only when there is at least one tab stop, so an
                // empty collection produces no element.
                if (TabStops != null && TabStops.Count > 0)
                {
                    using (var lc = c.Write("tabLst"))
                    {
                        foreach (var t in TabStops)
                            lc.WriteElement(t);
                    }
                }

                c.WriteOptionalElementAs(DpfRPr, "defRPr");
                c.WarnIf("ext");
            }
        }

        /// <summary>
        /// Returns null without reading when the current element is not the named one, so callers
        /// can use it for optional children.
        /// </summary>
        internal static TextParagraphProperties ReadTextParagraphProperties(string name,
            ReadContext c)
        {
            if (c.ReaderLocalName == name)
            {
                return c.ReadElementAs<TextParagraphProperties>(name);
            }
            return null;
        }

        /// <summary>
        /// Yields at most one setter, for text alignment. Left, Right and Center map directly, and
        /// any other value, including Justified, falls through to Justify.
        /// </summary>
        internal IEnumerable<Setter> GetAllSetters()
        {
            if (Alignment.HasValue)
            {
                switch (Alignment.Value)
                {
                    case TextAlignType.Left:
                        yield return new Setter(Block.TextAlignmentProperty, TextAlignment.Left);
                        break;
                    case TextAlignType.Right:
                        yield return new Setter(Block.TextAlignmentProperty, TextAlignment.Right);
                        break;
                    case TextAlignType.Center:
                        yield return new Setter(Block.TextAlignmentProperty, TextAlignment.Center);
                        break;
                    default:
                        yield return new Setter(Block.TextAlignmentProperty, TextAlignment.Justify);
                        break;
                }
            }
        }
    }
}
