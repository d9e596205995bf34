/*
 * Checks that a diagram layout node is written back as it was read, that attributes left at their
 * defaults are dropped on writing, and that reading an element of another name throws
 * XmlException. RoundTrip reads the text into one LayoutNode through ReadXml. It then writes that
 * same node through WriteXml with prefix dgm bound to the diagram namespace, so the output can be
 * compared with the input as text.
 */
using System.IO;
using System.Xml;
using AlroRia.Core.Serialization;
using AlroRia.Drawing.Diagram;
using Xunit;

namespace AlroRia.Tests
{
    public class LayoutNodeTests
    {
        const string Ns = "http://schemas.openxmlformats.org/drawingml/2006/diagram";

        static string RoundTrip(string xml)
        {
            var node = new LayoutNode();
            using (var reader = XmlReader.Create(new StringReader(xml)))
                ((IOfficeXmlSerializable)node).ReadXml(new ReadContext(reader, null, Ns));
            var text = new StringWriter();
            // The XML declaration is left out so that the written text can match the input
            // fragment directly.
            using (var writer = XmlWriter.Create(text, new XmlWriterSettings { OmitXmlDeclaration = true }))
            using (var context = new WriteContext(writer, new XmlNamespace("dgm", Ns), null))
                ((IOfficeXmlSerializable)node).WriteXml(context);
            return text.ToString();
        }

        [Fact]
        public void LayoutNodeWithChildrenIsWrittenBackAsRead()
        {
            var xml = "<dgm:layoutNode name=\"root\" chOrder=\"t\" xmlns:dgm=\"" + Ns + "\">"
                + "<dgm:alg type=\"hierRoot\" />"
                + "<dgm:layoutNode name=\"child\" styleLbl=\"node1\" />"
                + "</dgm:layoutNode>";

            // Both sides drop the space before "/>", so the comparison does not depend on how the
            // writer closes empty elements.
            Assert.Equal(xml.Replace(" />", "/>"), RoundTrip(xml).Replace(" />", "/>"));
        }

        [Fact]
        public void DefaultsAreLeftOutWhenWritten()
        {
            var xml = "<dgm:layoutNode name=\"\" chOrder=\"b\" xmlns:dgm=\"" + Ns + "\" />";

            // An empty name and chOrder "b" are defaults, so the written node keeps only the
            // namespace declaration.
            Assert.Equal("<dgm:layoutNode xmlns:dgm=\"" + Ns + "\" />", RoundTrip(xml));
        }

        [Fact]
        public void ReadingAnotherElementThrows()
        {
            Assert.Throws<XmlException>(() => RoundTrip("<dgm:shape xmlns:dgm=\"" + Ns + "\" />"));
        }
    }
}
