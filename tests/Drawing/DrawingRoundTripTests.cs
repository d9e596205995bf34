/*
 * Round-trips DrawingML fragments through the drawing types' readers and writers. Reader wraps a
 * string in a ReadContext bound to the main namespace, and ReadElement builds the object from it.
 * Write serializes through a WriteContext that uses prefix a. Element wraps content in a root that
 * declares that prefix, so a written element can be compared with its input as text. The tests
 * cover connector properties, body properties, custom-dash lines, tab stops, the refusal of
 * spacing and underline forms that are not handled, and a blip stored as an image part of a
 * package.
 */
using System;
using System.IO;
using System.IO.Packaging;
using System.Xml;
using AlroRia.Core.Serialization;
using AlroRia.Drawing;
using Xunit;

namespace AlroRia.Tests
{
    public class DrawingRoundTripTests
    {
        const string A = "http://schemas.openxmlformats.org/drawingml/2006/main";

        static string Write(Action<WriteContext> write)
        {
            var text = new StringWriter();
            using (var writer = XmlWriter.Create(text, new XmlWriterSettings { OmitXmlDeclaration = true }))
            using (var context = new WriteContext(writer, new XmlNamespace("a", A), null))
                write(context);
            // Empty elements are normalized to "/>" with no space, matching the way the inputs are
            // written.
            return text.ToString().Replace(" />", "/>");
        }

        static ReadContext Reader(string xml)
        {
            return new ReadContext(XmlReader.Create(new StringReader(xml)), null, A);
        }

        static string RoundTrip<T>(string xml) where T : IOfficeXmlSerializable, new()
        {
            // The element is read into a new T and written straight back, so any attribute lost or
            // added shows up in the text.
            var item = Reader(xml).ReadElement<T>();
            return Write(c => c.WriteElement(item));
        }

        static string Element(string name, string content)
        {
            return "<a:" + name + " xmlns:a=\"" + A + "\">" + content + "</a:" + name + ">";
        }

        [Fact]
        public void ConnectorPropertiesAreWrittenBackAsRead()
        {
            var xml = Element("nvCxnSpPr", "<a:cNvPr id=\"3\" name=\"Connector 2\"/>"
                + "<a:cNvCxnSpPr><a:cxnSpLocks noChangeShapeType=\"1\"/><a:stCxn id=\"1\" idx=\"3\"/></a:cNvCxnSpPr>");
            Assert.Equal(xml, RoundTrip<ConnectorNonVisual>(xml));
        }

        [Fact]
        public void BodyPropertiesKeepAutofitAndDropTheirDefaults()
        {
            var xml = Element("bodyPr", "<a:normAutofit fontScale=\"92500\" lnSpcReduction=\"0\"/><a:flatTx z=\"12700\"/>")
                .Replace("<a:bodyPr ", "<a:bodyPr rot=\"-5400000\" vert=\"horz\" lIns=\"91440\" ");
            // A line spacing reduction of zero is dropped as a default; rot, vert, lIns, fontScale
            // and flatTx are expected to stay.
            var expected = xml.Replace(" lnSpcReduction=\"0\"", "");
            Assert.Equal(expected, RoundTrip<TextBodyProperties>(xml));
        }

        [Fact]
        public void LineWithCustomDashIsWrittenBackAsRead()
        {
            var xml = Element("ln", "<a:custDash><a:ds d=\"300000\" sp=\"100000\"/><a:ds d=\"100000\" sp=\"100000\"/></a:custDash>"
                + "<a:miter lim=\"800000\"/><a:tailEnd type=\"triangle\"/>").Replace("<a:ln ", "<a:ln w=\"12700\" cap=\"rnd\" ");
            var line = Reader(xml).ReadElement<LineProperties>();
            // Each of the two ds children becomes one stop of the CustomDashProperties.
            Assert.Equal(2, ((CustomDashProperties)line.LineDashProperties).Stops.Count);
            Assert.Equal(xml, Write(c => c.WriteElement(line)));
        }

        [Fact]
        public void TabStopsOfParagraphPropertiesAreRead()
        {
            var xml = Element("pPr", "<a:tabLst><a:tab pos=\"914400\" algn=\"ctr\"/></a:tabLst>");
            // ReadElementAs reads the pPr root as TextParagraphProperties; its one tab with algn
            // "ctr" maps to Center.
            var properties = Reader(xml).ReadElementAs<TextParagraphProperties>("pPr");
            Assert.Equal(TextTabAlignmentType.Center, Assert.Single(properties.TabStops).Alignment);
        }

        [Fact]
        public void UnknownSpacingAndUnderlineLinesAreRefused()
        {
            var spacing = Reader(Element("pPr", "<a:lnSpc><a:spcAuto/></a:lnSpc>"));
            // Read opens the root element so that each reader below starts inside it; an lnSpc
            // holding spcAuto and an empty uLn both throw NotSupportedException.
            using (var c = spacing.Read("pPr"))
                Assert.Throws<NotSupportedException>(() => TextSpacing.ReadSpacing("lnSpc", c));
            var underline = Reader(Element("rPr", "<a:uLn/>"));
            using (var c = underline.Read("rPr"))
                Assert.Throws<NotSupportedException>(() => TextUnderlineLine.ReadTextUnderlineLine(c));
        }

        [Fact]
        public void BlipIsStoredAsAnImagePartAndReadBack()
        {
            using (var package = Package.Open(new MemoryStream(), FileMode.Create))
            {
                // The WriteContext is given this part, so writing the blip stores its three bytes
                // in a media part named from its extension, which the next assertion looks for.
                var part = package.CreatePart(new Uri("/xl/drawings/drawing1.xml", UriKind.Relative), "application/xml");
                var xml = new StringWriter();
                using (var writer = XmlWriter.Create(xml))
                using (var context = new WriteContext(writer, new XmlNamespace("a", A), part))
                    context.WriteElement(new Blip(new byte[] { 1, 2, 3 }, ".png"));
                Assert.True(package.PartExists(new Uri("/xl/media/image1.png", UriKind.Relative)));
                // The reader gets the same part, through which the blip's bytes and extension are
                // read back.
                var blip = new ReadContext(XmlReader.Create(new StringReader(xml.ToString())), part, A).ReadElement<Blip>();
                Assert.Equal(new byte[] { 1, 2, 3 }, blip.Bytes);
                Assert.Equal(".png", blip.Extension);
            }
        }
    }
}
