/*
 * Checks that chart XML read into a ChartArea and written back keeps its content and its axis
 * links. Read parses a string through a ReadContext over the chart namespace, and Write serializes
 * through a WriteContext, then rewrites " />" as "/>" so the output compares as text with the
 * hand-written strings. Columns is Root plus two Series fragments and a closing body. NoSeries
 * drops those fragments, and Written adds the namespace declaration an extension gets when
 * written. The graphic test also gives the contexts a package part, so the chart is written to,
 * and read from, a part of its own.
 */
using System;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using System.Xml;
using AlroRia.Chart;
using AlroRia.Chart.Serialization;
using AlroRia.Core.Serialization;
using Xunit;

namespace AlroRia.Tests
{
    public class ChartRoundTripTests
    {
        /// <summary>
        /// Used both as the c prefix in Root and as the reader's default namespace, so the prefixed
        /// elements resolve.
        /// </summary>
        const string C = ChartConstants.ChartNamespaceUri;

        const string Root = "<c:chartSpace xmlns:a=\"http://schemas.openxmlformats.org/drawingml/2006/main\""
            + " xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\" xmlns:c=\"" + C + "\">";

        // A clustered column chart as a spreadsheet writes it: two series over cell references,
        // a category and a value axis, a legend and an extension kept as read. A series always
        // writes shape properties, whose class Mono cannot load, so only charts without series
        // are written here.
        static readonly string Columns = Root + "<c:lang val=\"en-US\"/><c:style val=\"2\"/><c:chart><c:autoTitleDeleted val=\"1\"/><c:plotArea>"
            + "<c:barChart><c:barDir val=\"col\"/><c:grouping val=\"clustered\"/><c:varyColors val=\"0\"/>"
            + Series(0, "B") + Series(1, "C")
            + "<c:gapWidth val=\"150\"/><c:axId val=\"71\"/><c:axId val=\"72\"/></c:barChart>"
            + "<c:catAx><c:axId val=\"71\"/><c:scaling><c:orientation val=\"minMax\"/></c:scaling><c:axPos val=\"b\"/><c:tickLblPos val=\"nextTo\"/>"
            + "<c:crossAx val=\"72\"/><c:crosses val=\"autoZero\"/><c:auto val=\"1\"/><c:lblAlgn val=\"ctr\"/><c:lblOffset val=\"100\"/></c:catAx>"
            + "<c:valAx><c:axId val=\"72\"/><c:scaling><c:orientation val=\"minMax\"/></c:scaling><c:axPos val=\"l\"/><c:majorGridlines/>"
            + "<c:numFmt formatCode=\"General\" sourceLinked=\"1\"/><c:majorTickMark val=\"out\"/><c:tickLblPos val=\"nextTo\"/>"
            + "<c:crossAx val=\"71\"/><c:crosses val=\"autoZero\"/><c:crossBetween val=\"between\"/></c:valAx>"
            + "</c:plotArea><c:legend><c:legendPos val=\"r\"/><c:legendEntry><c:idx val=\"1\"/><c:delete val=\"1\"/></c:legendEntry></c:legend>"
            + "<c:plotVisOnly val=\"1\"/><c:dispBlanksAs val=\"gap\"/></c:chart>"
            + "<c:extLst><c:ext uri=\"{0}\" xmlns:x=\"urn:x\"><x:a b=\"1\"/></c:ext></c:extLst></c:chartSpace>";

        /// <summary>
        /// Builds one series whose values come from rows 2 to 3 of the given column; its first
        /// cached value is index + 1, so Series(1, "C") caches 2 and -2.5, and both series share
        /// the categories x and y.
        /// </summary>
        static string Series(int index, string column)
        {
            return "<c:ser><c:idx val=\"" + index + "\"/><c:order val=\"" + index + "\"/><c:tx><c:v>S" + index + "</c:v></c:tx>"
                + "<c:invertIfNegative val=\"0\"/><c:cat><c:strRef><c:f>Sheet1!$A$2:$A$3</c:f><c:strCache><c:ptCount val=\"2\"/>"
                + "<c:pt idx=\"0\"><c:v>x</c:v></c:pt><c:pt idx=\"1\"><c:v>y</c:v></c:pt></c:strCache></c:strRef></c:cat>"
                + "<c:val><c:numRef><c:f>Sheet1!$" + column + "$2:$" + column + "$3</c:f><c:numCache><c:formatCode>General</c:formatCode><c:ptCount val=\"2\"/>"
                + "<c:pt idx=\"0\"><c:v>" + (index + 1) + "</c:v></c:pt><c:pt idx=\"1\"><c:v>-2.5</c:v></c:pt></c:numCache></c:numRef></c:val></c:ser>";
        }

        /// <summary>
        /// Reads with no package part and returns the root element as a ChartArea.
        /// </summary>
        static ChartArea Read(string xml)
        {
            using (var reader = XmlReader.Create(new StringReader(xml)))
                return new ReadContext(reader, null, C).ReadElement<ChartArea>();
        }

        static string Write(ChartArea chart)
        {
            // XmlWriter writes to this StringWriter; the text is taken only after both usings have
            // flushed and disposed the writer.
            var text = new StringWriter();
            using (var writer = XmlWriter.Create(text, new XmlWriterSettings { OmitXmlDeclaration = true }))
            using (var context = new WriteContext(writer, ChartConstants.ChartNamespace, null))
                context.WriteElement(chart);
            // XmlWriter writes empty elements as "<x />", while the expected strings use "<x/>".
            return text.ToString().Replace(" />", "/>");
        }

        /// <summary>
        /// The chart the write tests use, since series cannot be written here.
        /// </summary>
        static readonly string NoSeries = Columns.Replace(Series(0, "B") + Series(1, "C"), "");

        // An extension is written back as read, with the namespaces it uses declared on it.
        static readonly string Written = NoSeries.Replace("xmlns:x=\"urn:x\"", "xmlns:x=\"urn:x\" xmlns:c=\"" + C + "\"");

        [Fact]
        public void ColumnChartIsReadWithItsAxesResolved()
        {
            // Axis ids 71 and 72 are read as numbers and must become object references.
            var chart = Read(Columns);
            var bars = (BarChart)Assert.Single(chart.PlotArea.Charts);
            // Series(1, "C") cached 2 and -2.5.
            Assert.Equal(new double[] { 2, -2.5 }, bars.Series[1].GetValues().Select(v => v.Value));
            Assert.Equal("Sheet1!$C$2:$C$3", ((NumericReference)bars.Series[1].Values).Formula);
            Assert.Equal("S1", bars.Series[1].Text.Value);
            // The catAx element comes first in the plot area, so it is the first axis, and the bar
            // chart's first axId (71) points to it.
            Assert.Same(chart.PlotArea.Axes[0], bars.CategoryAxis);
            // The category axis's crossAx value 72 resolves to the same object the bar chart uses
            // as its value axis.
            Assert.Same(bars.ValueAxis, bars.CategoryAxis.CrossAxis);
            Assert.Equal(2, chart.Style.Index);
            // Reading and writing the seriesless chart gives Written exactly.
            Assert.Equal(Written, Write(Read(NoSeries)));
        }

        [Fact]
        public void ChartsOfOtherKindsAreSkippedAndSeriesGetNames()
        {
            // A doughnut is not modelled: it is left out and the area chart after it still
            // finds its axes. A series without text is named after its index.
            var xml = Columns.Replace("<c:barChart>", "<c:doughnutChart><c:holeSize val=\"50\"/></c:doughnutChart><c:areaChart>")
                .Replace("</c:barChart>", "</c:areaChart>").Replace("<c:barDir val=\"col\"/>", "").Replace("<c:grouping val=\"clustered\"/>", "<c:grouping val=\"stacked\"/>")
                .Replace("<c:invertIfNegative val=\"0\"/>", "").Replace("<c:gapWidth val=\"150\"/>", "").Replace("<c:tx><c:v>S1</c:v></c:tx>", "")
                .Replace("<c:cat>", "<c:dPt><c:idx val=\"1\"/></c:dPt><c:cat>");
            // Single fails if the doughnut were kept as a chart.
            var area = (AreaChart)Assert.Single(Read(xml).PlotArea.Charts);
            Assert.Equal(Grouping.Stacked, area.Grouping);
            Assert.Equal(AxisPosition.Left, area.VerticalAxis.Position);
            Assert.Equal("x", ((StringReference)area.Categories).Cache.Points[0].Value);
            // The tx of S1 was removed, so the second series gets a generated name.
            Assert.StartsWith("Series", area.Series[1].Text.Value);
            // The dPt replace hits both series, since each has a cat element; the first one is
            // checked.
            Assert.Equal(1, Assert.Single(area.Series[0].DataPoints).Index);
            // The values of an area series are required.
            Assert.Throws<XmlException>(() => Read(xml.Replace("<c:val>", "<c:value/><c:val>")));
        }

        [Fact]
        public void DisplayUnitsOfTenAndHundredMillionsUseTheSchemaNames()
        {
            // Writes a DisplayUnits element alone, outside any chart.
            var text = new StringWriter();
            using (var writer = XmlWriter.Create(text, new XmlWriterSettings { OmitXmlDeclaration = true }))
            using (var context = new WriteContext(writer, ChartConstants.ChartNamespace, null))
                context.WriteElement(new DisplayUnits { BuiltInUnit = BuiltInUnitValue.TenMillions });
            // The enum member is written as the schema's token, not its C# name.
            Assert.Contains("<c:builtInUnit val=\"tenMillions\"", text.ToString());
            // Swapping the token in the text checks that reading maps the other unit as well.
            using (var reader = XmlReader.Create(new StringReader(text.ToString().Replace("tenMillions", "hundredMillions"))))
            {
                var read = new ReadContext(reader, null, C).ReadElement<DisplayUnits>();
                Assert.Equal(BuiltInUnitValue.HundredMillions, read.BuiltInUnit);
            }
        }

        [Fact]
        public void GraphicDataKeepsItsChartInAPartOfItsOwn()
        {
            using (var stream = new MemoryStream())
            using (var package = Package.Open(stream, FileMode.Create))
            {
                // The drawing part owns the graphic; the chart part is created as a relation of
                // it.
                var drawing = package.CreatePart(new Uri("/xl/drawings/drawing1.xml", UriKind.Relative), "application/xml");
                var graphic = new Graphic { ChartSpace = Read(NoSeries) };
                var text = new StringWriter();
                using (var writer = XmlWriter.Create(text, new XmlWriterSettings { OmitXmlDeclaration = true }))
                using (var context = new WriteContext(writer, ChartConstants.ChartNamespace, drawing))
                    context.WriteElement(graphic);
                // The first chart in the package takes the name chart1.
                Assert.True(package.PartExists(new Uri("/xl/charts/chart1.xml", UriKind.Relative)));
                using (var reader = XmlReader.Create(new StringReader(text.ToString())))
                {
                    // DrawingML main is the graphic's namespace; the drawing part lets the reader
                    // follow the relation to the chart part.
                    var read = new ReadContext(reader, drawing, "http://schemas.openxmlformats.org/drawingml/2006/main").ReadElement<Graphic>();
                    // The chart read back through its part writes the same text as the chart read
                    // directly.
                    Assert.Equal(Written, Write(read.ChartSpace));
                }
            }
        }
    }
}
