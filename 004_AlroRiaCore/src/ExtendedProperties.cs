/*
 * Holds the extended document properties found under a Properties element and moves them between
 * XML and typed fields. ReadXml dispatches on each child's local name, parsing integers with
 * int.Parse, booleans with XmlValues.ParseBoolean, and reading HeadingPairs, TitlesOfParts and
 * HLinks as a Vector inside a wrapper element. WriteXml does the reverse: it turns numbers back
 * into text with ToString and booleans with Variant.GetXmlBooleanString, and nests each Vector in
 * its wrapper again. The two methods share only the private fields, which record which properties
 * were present.
 */
using AlroRia.Core.Serialization;
using AlroRia.Core.Serialization.Internal;
using System;
namespace AlroRia.Core
{
    public class ExtendedProperties : IOfficeXmlSerializable
    {
        public void ReadXml(ReadContext context)
        {
            // Reading happens inside the Properties element. The loop ends when ReaderLocalName is
            // null, and every case reads its own child before control returns to the test.
            // Children may therefore come in any order, and a repeated child overwrites the
            // earlier value.
            using (ReadContext subcontext = context.Read("Properties"))
                while (subcontext.ReaderLocalName != null)
                {
                    switch (subcontext.ReaderLocalName)
                    {
                        case "Template":
                            // String properties are stored exactly as read, with no conversion or
                            // trimming.
                            _template = subcontext.ReadElementString("Template");
                            continue;

                        case "Manager":
                            _manager = subcontext.ReadElementString("Manager");
                            continue;
                        case "Company":
                            _Company = subcontext.ReadElementString("Company");
                            continue;
                        case "Pages":
                            // int.Parse throws FormatException for text such as "1.5" or "", and
                            // OverflowException past the int range, such as "3000000000", which
                            // ends the read. "12" gives 12. Every other integer case parses the
                            // same way.
                            _Pages = int.Parse(subcontext.ReadElementString("Pages"));
                            continue;
                        case "Words":
                            _Words = int.Parse(subcontext.ReadElementString("Words"));
                            continue;

                        case "Characters":
                            _Characters = int.Parse(subcontext.ReadElementString("Characters"));
                            continue;

                        case "PresentationFormat":
                            _PresentationFormat = subcontext.ReadElementString("PresentationFormat");
                            continue;
                        case "Lines":
                            _Lines = int.Parse(subcontext.ReadElementString("Lines"));
                            continue;
                        case "Paragraphs":
                            _Paragraphs = int.Parse(subcontext.ReadElementString("Paragraphs"));
                            continue;
                        case "Slides":
                            _Slides = int.Parse(subcontext.ReadElementString("Slides"));
                            continue;
                        case "Notes":

                            _Notes = int.Parse(subcontext.ReadElementString("Notes"));
                            continue;
                        case "TotalTime":

                            _TotalTime = int.Parse(subcontext.ReadElementString("TotalTime"));
                            continue;
                        case "HiddenSlides":
                            _HiddenSlides = int.Parse(subcontext.ReadElementString("HiddenSlides"));
                            continue;
                        case "MMClips":
                            _MMClips = int.Parse(subcontext.ReadElementString("MMClips"));
                            continue;
                        case "ScaleCrop":
                            // XmlValues.ParseBoolean accepts the XML forms "1" or "0" as well as
                            // "True" or "False" in any letter case. The other boolean cases behave
                            // the same way.
                            _ScaleCrop = XmlValues.ParseBoolean(subcontext.ReadElementString("ScaleCrop"));
                            continue;
                        case "HeadingPairs":
                            // The vector sits inside a HeadingPairs wrapper, so a nested context
                            // is opened for the wrapper and one Vector element is read from it.
                            using (var entry = subcontext.Read("HeadingPairs"))
                                _HeadingPairs = entry.ReadElement<Vector>();
                            // break only leaves the switch. The continue after the switch then
                            // resumes the loop, so this case ends the same way as the others.
                            break;
                        case "TitlesOfParts":
                            using (var entry = subcontext.Read("TitlesOfParts"))
                            {
                                _TitlesOfParts = entry.ReadElement<Vector>();
                                // continue from inside the using block still disposes entry first,
                                // because a using always disposes when its block is left.
                                continue;
                            }
                        case "LinksUpToDate":
                            _LinksUpToDate = XmlValues.ParseBoolean(subcontext.ReadElementString("LinksUpToDate"));
                            continue;
                        case "CharactersWithSpaces":
                            _CharactersWithSpaces = int.Parse((subcontext.ReadElementString("CharactersWithSpaces")));
                            continue;
                        case "SharedDoc":
                            _SharedDoc = XmlValues.ParseBoolean(subcontext.ReadElementString("SharedDoc"));
                            continue;
                        case "HyperlinkBase":
                            _HyperlinkBase = subcontext.ReadElementString("HyperlinkBase");
                            continue;
                        case "HLinks":
                            using (var entry = subcontext.Read("HLinks"))
                            {
                                _HLinks = entry.ReadElement<Vector>();
                                continue;
                            }
                        case "HyperlinksChanged":
                            _HyperlinksChanged = XmlValues.ParseBoolean(subcontext.ReadElementString("HyperlinksChanged"));
                            continue;
                        case "DigSig":
                            _digSig = subcontext.ReadElementString("DigSig");
                            continue;
                        case "Application":
                            _Application = subcontext.ReadElementString("Application");
                            continue;
                        case "AppVersion":
                            _AppVersion = subcontext.ReadElementString("AppVersion");
                            continue;
                        case "DocSecurity":
                            _DocSecurity = int.Parse(subcontext.ReadElementString("DocSecurity"));
                            continue;
                        default:
                            // Any child name not listed above throws NotSupportedException and
                            // ends the whole read.
                            throw new NotSupportedException();
                    }
                    continue;

                }
        }
        public void WriteXml(WriteContext context)
        {
            // Children are written in a fixed order that differs from the order the reader checks,
            // which ReadXml accepts because it dispatches by name.
            using (var sub = context.Write("Properties"))
            {

                // The namespace is declared on Properties before any child, so it is in scope for
                // the Vector content written further down.
                sub.DeclareNamespace(OfficeConstants.VariantNamespace); //Variant lib used
                sub.WriteOptionalElementString("Application", _Application);
                // Nullable numbers and booleans are written only when they hold a value, so an
                // unset property makes no call at all.
                if (_DocSecurity != null) sub.WriteOptionalElementString("DocSecurity", _DocSecurity.ToString());
                // Booleans go through Variant.GetXmlBooleanString instead of ToString, so they are
                // written "true" or "false", which XmlValues.ParseBoolean reads back.
                if (_ScaleCrop != null) sub.WriteOptionalElementString("ScaleCrop", Variant.GetXmlBooleanString((bool)_ScaleCrop));
                if (_HeadingPairs != null)
                    using (WriteContext c = sub.Write("HeadingPairs"))
                    {
                        c.WriteOptionalElement(_HeadingPairs);
                    }
                if (_TitlesOfParts != null)
                    using (WriteContext c = sub.Write("TitlesOfParts"))
                    {
                        c.WriteOptionalElement(_TitlesOfParts);
                    }
                // String fields have no null check here and go straight to
                // WriteOptionalElementString.
                sub.WriteOptionalElementString("Company", _Company);
                if (_LinksUpToDate != null) sub.WriteOptionalElementString("LinksUpToDate", Variant.GetXmlBooleanString((bool)_LinksUpToDate));
                if (_SharedDoc != null) sub.WriteOptionalElementString("SharedDoc", Variant.GetXmlBooleanString((bool)_SharedDoc));
                if (_HyperlinksChanged != null) sub.WriteOptionalElementString("HyperlinksChanged", Variant.GetXmlBooleanString((bool)_HyperlinksChanged));
                sub.WriteOptionalElementString("AppVersion", _AppVersion);
                sub.WriteOptionalElementString("Template", _template);
                sub.WriteOptionalElementString("Manager", _manager);
                if (_Pages != null) sub.WriteOptionalElementString("Pages", _Pages.ToString());
                if (_Words != null) sub.WriteOptionalElementString("Words", _Words.ToString());
                if (_Characters != null) sub.WriteOptionalElementString("Characters", _Characters.ToString());
                sub.WriteOptionalElementString("PresentationFormat", _PresentationFormat);
                if (_Lines != null) sub.WriteOptionalElementString("Lines", _Lines.ToString());
                if (_Paragraphs != null) sub.WriteOptionalElementString("Paragraphs", _Paragraphs.ToString());
                if (_Slides != null) sub.WriteOptionalElementString("Slides", _Slides.ToString());
                if (_Notes != null) sub.WriteOptionalElementString("Notes", _Notes.ToString());
                if (_TotalTime != null) sub.WriteOptionalElementString("TotalTime", _TotalTime.ToString());
                if (_HiddenSlides != null) sub.WriteOptionalElementString("HiddenSlides", _HiddenSlides.ToString());
                if (_MMClips != null) sub.WriteOptionalElementString("MMClips", _MMClips.ToString());
                if (_CharactersWithSpaces != null) sub.WriteOptionalElementString("CharactersWithSpaces", _CharactersWithSpaces.ToString());
                sub.WriteOptionalElementString("HyperlinkBase", _HyperlinkBase);
                if (_HLinks != null)
                    using (WriteContext c = sub.Write("HLinks"))
                    {
                        c.WriteOptionalElement(_HLinks);
                    }
                sub.WriteOptionalElementString("DigSig", _digSig);
            }
        }

        #region Lazy members
        /// <summary>
        /// Every field starts null and stays null until ReadXml meets its element. WriteXml tests
        /// the nullable and Vector fields for null before writing them.
        /// </summary>
        private string _template;
        private string _manager;
        private string _Company;
        private int? _Pages;
        private int? _Words;
        private int? _Characters;
        private string _PresentationFormat;
        private int? _Lines;
        private int? _Paragraphs;
        private int? _Slides;
        private int? _Notes;
        private int? _TotalTime;
        private int? _HiddenSlides;
        private int? _MMClips;
        private bool? _ScaleCrop;
        private bool? _LinksUpToDate;
        private int? _CharactersWithSpaces;
        private bool? _SharedDoc;
        private bool? _HyperlinksChanged;
        private string _HyperlinkBase;
        private string _Application;
        private string _AppVersion;
        private int? _DocSecurity;
        /// <summary>
        /// Each Vector field holds the single Vector read from inside its wrapper element.
        /// </summary>
        private Vector _TitlesOfParts;
        private Vector _HeadingPairs;
        private Vector _HLinks;
        private string _digSig;
        #endregion

    }

}
