/*
 * Reads and writes a VML polyline element with its optional points attribute, the shared shape
 * attributes and an ordered list of child elements, each wrapped as either ink or a general shape
 * element. ReadXml and WriteXml mirror each other, so children are written back in the order they
 * were read.
 */
namespace AlroRia.Vml {
    using System.Collections.Generic;
    using AlroRia.Core.Serialization;
    using AlroRia.Vml.Serialization;

    /// <summary> 
    /// This class specifies the structure of a Vector Markup Language (VML) polyline shape to be
    /// displayed on a word processing, spreadsheet or presentation file. 
    /// </summary> 
    internal class Polyline : ShapeBase {
        public override void ReadXml(ReadContext context) {
            using (ReadContext child = context.Read(VmlConstants.VmlNamespace + @"polyline")) {
                _points = child.GetOptionalString(@"points");
                ReadShapeAttributes(child);
                // The loop ends only when the reader has no current element name, so each branch
                // must move the reader past the child it reads.
                while (null != child.ReaderLocalName) {
                    // Only children named ink become Drawing.Ink; every other name goes to
                    // ShapeElement.ReadShapeElement.
                    if ("ink" == child.ReaderLocalName) {
                        _elements.Add(new ShapeElementOrInk(child.ReadElement<AlroRia.Vml.Drawing.Ink>()));
                    }
                    else {
                        _elements.Add(new ShapeElementOrInk(ShapeElement.ReadShapeElement(child)));
                    }
                }
            }
        }

        public override void WriteXml(WriteContext context) {
            using (WriteContext child = context.Write(VmlConstants.VmlNamespace + @"polyline")) {
                child.SetOptionalString(@"points", _points);
                WriteShapeAttributes(child);

                foreach (ShapeElementOrInk x in _elements) {
                    // A wrapper whose Ink is set is written as ink; otherwise its Element is
                    // written.
                    if (null != x.Ink) {
                        child.WriteElement(x.Ink);
                    }
                    else {
                        child.WriteElement(x.Element);
                    }
                }
            }
        }

        private List<ShapeElementOrInk> _elements = new List<ShapeElementOrInk>();
        private string _points;
    }
}
