/*
 * Maps a GradientFill's degree, gradient type and four fill-to edges onto a fixed 44-byte block
 * made of a 32-bit type followed by five doubles. The constructor and ToFill translate between the
 * public GradientType and a private enum with values 0 and 1, and throw NotSupportedException for
 * any other value. Read and Write use the same order: type, degree, left, right, top, bottom. That
 * order differs from the order in which the fields are declared.
 */
using System.Diagnostics;
using System.IO;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    internal struct XFPropGradient
    {
        double _numDegree;
        double _numFillToBottom;
        double _numFillToLeft;
        double _numFillToRight;
        double _numFillToTop;
        /// <summary>
        /// These numeric values are the ones written to and read from the stream.
        /// </summary>
        enum GradientType
        {
            Linear = 0,
            Rectangular = 1,
        }
        GradientType _type;

        public XFPropGradient(GradientFill gradientFill)
        {
            this._numDegree = gradientFill.Degree;
            switch (gradientFill.GradientType)
            {
                case Spreadsheet.GradientType.Linear:
                    this._type = GradientType.Linear;
                    break;
                case Spreadsheet.GradientType.Rectangular:
                    this._type = GradientType.Rectangular;
                    break;
                default:
                    // Any other public gradient type cannot be encoded and is rejected here,
                    // before any edges are copied.
                    throw new System.NotSupportedException();
            }
            this._numFillToLeft = gradientFill.Left;
            this._numFillToRight = gradientFill.Right;
            this._numFillToTop = gradientFill.Top;
            this._numFillToBottom = gradientFill.Bottom;
        }

        public static int Length
        {
            // The size is 4 bytes for the type plus five 8-byte doubles: 4 + 5*8 = 44.
            get { return 44; }
        }

        public void Read(System.IO.BinaryReader reader)
        {
            ReadWriteChecker.CheckStruct(
                delegate(ref XFPropGradient t, System.IO.BinaryReader r) { t.Read(r); },
                delegate(ref XFPropGradient t, System.IO.BinaryWriter w) { t.Write(w); },
                reader, ref this);
            // The raw value is cast without a range check. An unknown value such as 2 is kept
            // until ToFill throws on it.
            this._type = (GradientType) reader.ReadUInt32();
            this._numDegree = reader.ReadDouble();
            this._numFillToLeft = reader.ReadDouble();
            this._numFillToRight = reader.ReadDouble();
            this._numFillToTop = reader.ReadDouble();
            this._numFillToBottom = reader.ReadDouble();
        }

        public void Write(BinaryWriter writer)
        {
            Debug.WriteLine("Writing gradient properties, _numDegree = "+ this._numDegree);
            // Fields are written in the order Read consumes them. Changing one order without the
            // other misaligns every field that follows.
            writer.Write((uint)_type);
            writer.Write(_numDegree);
            writer.Write(_numFillToLeft);
            writer.Write(_numFillToRight);
            writer.Write(_numFillToTop);
            writer.Write(_numFillToBottom);
        }

        public GradientFill ToFill()
        {
            // The returned fill has no stops; XFExtGradient.ToFill appends them afterwards.
            GradientFill gf = new GradientFill();
            gf.Degree = this._numDegree;
            switch (this._type)
            {
                case GradientType.Linear:
                    gf.GradientType = Spreadsheet.GradientType.Linear;
                    break;
                case GradientType.Rectangular:
                    gf.GradientType = Spreadsheet.GradientType.Rectangular;
                    break;
                default:
                    throw new System.NotSupportedException();
            }
            gf.Left = this._numFillToLeft;
            gf.Bottom = this._numFillToBottom;
            gf.Top = this._numFillToTop;
            gf.Right = this._numFillToRight;
            return gf;
        }
    }
}
