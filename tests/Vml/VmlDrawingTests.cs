/*
 * Checks that VML drawings read from XML are written back unchanged and that shapes keep their
 * links to shape types. Read wraps a body in an xml root declaring the v, o and x prefixes, reads
 * an optional leading shapelayout and then group items, and resolves shape-type references through
 * a ShapeTypeResolver kept in the read context. Write puts the items back under an xml root that
 * declares the same three namespaces. The tests compare text, rename a shape type after reading to
 * see the shape follow it, and feed bad input to check which exception is thrown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using AlroRia.Core.Serialization;
using AlroRia.Vml;
using AlroRia.Vml.Drawing;
using AlroRia.Vml.Serialization;
using Xunit;

namespace AlroRia.Tests
{
    public class VmlDrawingTests
    {
        /// <summary>
        /// The expected text of each round trip includes these declarations on its root, in this
        /// order.
        /// </summary>
        const string Namespaces = " xmlns:v=\"urn:schemas-microsoft-com:vml\" xmlns:o=\"urn:schemas-microsoft-com:office:office\" xmlns:x=\"urn:schemas-microsoft-com:office:excel\"";

        /// <summary>
        /// A shape-layout block with an id map, a regroup table and a connector rule; Read accepts
        /// it only as the first child.
        /// </summary>
        const string ShapeLayout = "<o:shapelayout v:ext=\"edit\"><o:idmap v:ext=\"edit\" data=\"1\"/>"
            + "<o:regrouptable v:ext=\"edit\"><o:entry new=\"1\" old=\"0\"/></o:regrouptable>"
            + "<o:rules v:ext=\"edit\"><o:r id=\"V:Rule1\" type=\"connector\" idref=\"#_x0000_s1026\"><o:proxy start=\"\" idref=\"#_x0000_s1025\" connectloc=\"0\"/></o:r></o:rules></o:shapelayout>";

        /// <summary>
        /// The shape type that Comment names through its type attribute.
        /// </summary>
        const string ShapeType = "<v:shapetype id=\"_x0000_t202\" coordsize=\"21600,21600\" o:spt=\"202\" path=\"m,l,21600r21600,l21600,xe\">"
            + "<v:stroke joinstyle=\"miter\"/><v:formulas><v:f eqn=\"if lineDrawn pixelLineWidth 0\"/><v:f eqn=\"sum @0 1 0\"/></v:formulas>"
            + "<v:path gradientshapeok=\"t\" o:connecttype=\"rect\"/></v:shapetype>";

        // A cell comment as a spreadsheet's legacy drawing holds it.
        const string Comment = "<v:shape type=\"#_x0000_t202\" id=\"_x0000_s1025\" style=\"position:absolute;margin-left:59.25pt;width:108pt;visibility:hidden\" o:insetmode=\"auto\" fillcolor=\"#ffffe1\">"
            + "<v:fill type=\"gradientRadial\" color2=\"#ffffe1\" method=\"linear sigma\"/><v:shadow on=\"t\" obscured=\"t\" color=\"black\"/><v:path o:connecttype=\"none\"/>"
            + "<v:textbox style=\"mso-direction-alt:auto\"><div style=\"text-align:left\"><font face=\"Tahoma\">Note</font></div></v:textbox>"
            + "<x:ClientData ObjectType=\"Note\"><x:MoveWithCells/><x:Anchor>1, 15, 0, 2, 3, 15, 3, 16</x:Anchor><x:Row>0</x:Row><x:Column>0</x:Column></x:ClientData></v:shape>";

        /// <summary>
        /// The resolver is stored in the context before anything is read, so each shape can
        /// register its type reference; Resolve runs once every item has been read.
        /// </summary>
        static List<IOfficeXmlSerializable> Read(string body)
        {
            var items = new List<IOfficeXmlSerializable>();
            var resolver = new ShapeTypeResolver();
            using (var reader = XmlReader.Create(new StringReader("<xml" + Namespaces + ">" + body + "</xml>")))
            {
                var root = new ReadContext(reader, null, VmlConstants.VmlNamespaceUri);
                root.AddData(resolver);
                using (var c = root.Read("xml"))
                {
                    // Only the first child is checked for a shapelayout; the loop then reads group
                    // items until ReadGroupItem returns null.
                    if (c.ReaderLocalName == "shapelayout")
                        items.Add(c.ReadElement<ShapeLayout>());
                    for (var item = Group.ReadGroupItem(c); item != null; item = Group.ReadGroupItem(c))
                        items.Add(item);
                }
            }
            resolver.Resolve();
            return items;
        }

        /// <summary>
        /// The three namespaces are declared on the root, so the elements inside don't repeat them.
        /// </summary>
        static string Write(List<IOfficeXmlSerializable> items)
        {
            var text = new StringWriter();
            using (var writer = XmlWriter.Create(text, new XmlWriterSettings { OmitXmlDeclaration = true }))
            {
                writer.WriteStartElement("xml");
                var context = new WriteContext(writer, VmlConstants.VmlNamespace, null);
                context.DeclareNamespace(VmlConstants.VmlNamespace);
                context.DeclareNamespace(VmlConstants.OfficeNamespace);
                context.DeclareNamespace(VmlConstants.ExcelNamespace);
                context.WriteElements(items);
                writer.WriteEndElement();
            }
            // XmlWriter writes empty elements as "<a />"; removing the space makes the output
            // match the constants, which use "<a/>".
            return text.ToString().Replace(" />", "/>");
        }

        [Fact]
        public void CommentDrawingIsWrittenBackAsRead()
        {
            // The expected text is the same input wrapped in the same root.
            var xml = "<xml" + Namespaces + ">" + ShapeLayout + ShapeType + Comment + "</xml>";

            Assert.Equal(xml, Write(Read(ShapeLayout + ShapeType + Comment)));
        }

        [Fact]
        public void ShapeWritesTheIdOfItsResolvedShapeType()
        {
            // With no shapelayout, items[0] is the shape type. Renaming it after reading shows
            // that the shape writes its resolved type's current id, not the text it read.
            var items = Read(ShapeType + Comment);
            ((ShapeType)items[0]).AllCoreAttributes.CoreAttributes.Id = "_x0000_t1";

            Assert.Contains("<v:shape type=\"#_x0000_t1\" id=\"_x0000_s1025\"", Write(items));
        }

        [Fact]
        public void ShapeInAGroupFindsItsShapeType()
        {
            // The shape sits inside a group, so resolution must reach group members.
            var items = Read(ShapeType + "<v:group id=\"_x0000_s1024\">" + Comment + "</v:group>");
            ((ShapeType)items[0]).AllCoreAttributes.CoreAttributes.Id = "_x0000_t1";

            Assert.Contains("<v:group id=\"_x0000_s1024\"><v:shape type=\"#_x0000_t1\" id=\"_x0000_s1025\"", Write(items));
        }

        [Fact]
        public void OfficeChildrenOfAShapeAreWrittenBackAsRead()
        {
            // Office-namespace children of a shape, each with its own attributes, must survive the
            // round trip.
            var shape = "<v:shape id=\"_x0000_s1025\"><o:skew v:ext=\"edit\" on=\"t\"/><o:callout v:ext=\"edit\" on=\"t\"/>"
                + "<o:clippath o:v=\"m,l,21600r21600,l21600,xe\"/><o:signatureline v:ext=\"edit\" issignatureline=\"t\"/></v:shape>";

            Assert.Equal("<xml" + Namespaces + ">" + shape + "</xml>", Write(Read(shape)));
        }

        [Fact]
        public void PathFlagsAndGroupChildrenAreWrittenBackAsRead()
        {
            var group = "<v:group id=\"_x0000_s1024\"><v:fill color2=\"#ffffe1\"/>"
                + "<v:shape id=\"_x0000_s1025\"><v:path strokeok=\"f\" o:connecttype=\"none\"/></v:shape></v:group>";

            Assert.Equal("<xml" + Namespaces + ">" + group + "</xml>", Write(Read(group)));
        }

        [Fact]
        public void BadInputThrows()
        {
            // A ClientData element inside a shape raises XmlException here, an unknown v: child
            // raises NotSupportedException, and a shadow whose on value is not a truth value
            // raises FormatException.
            Assert.Throws<XmlException>(() => Read("<v:shape><x:ClientData/></v:shape>"));
            Assert.Throws<NotSupportedException>(() => Read("<v:shape><v:unknown/></v:shape>"));
            Assert.Throws<FormatException>(() => Read("<v:shape><v:shadow on=\"maybe\"/></v:shape>"));
            // The shapedefaults element is read directly with its own reader and context, which
            // has no resolver, and its unknown office child raises NotImplementedException.
            using (var reader = XmlReader.Create(new StringReader("<xml" + Namespaces + "><o:shapedefaults><o:unknown/></o:shapedefaults></xml>")))
            using (var c = new ReadContext(reader, null, VmlConstants.VmlNamespaceUri).Read("xml"))
                Assert.Throws<NotImplementedException>(() => c.ReadElement<ShapeDefaults>());
        }
    }
}
