/*
 * Packs a double into the 32-bit RK form and unpacks it again. Bit 0 marks a value to divide by
 * 100 and bit 1 marks an integer payload. The upper 30 bits hold either a signed integer or the
 * top 30 bits of an IEEE 754 double. The explicit conversion to RKNumber picks the form,
 * DoubleValue reverses it, and CanEncode runs both to see whether a value survives exactly.
 */
namespace AlroRia.Spreadsheet.Formats.Biff
{
    using System;
    using System.Diagnostics.Contracts;
    using System.IO;

    public struct RKNumber
    {
        /// <summary>
        /// An unsigned integer that specifies the encoded value in this structure. For information on encoding a value to an RkNumber the type see [MS-ODRAW].
        /// </summary>
        uint rkValue;

        private RKNumber(uint u)
        {
            this.rkValue = u;
        }

        public override string ToString()
        {
            bool fX100 = (this.rkValue & 0x0001) != 0;
            bool fInt = (this.rkValue & 0x0002) != 0;
            Int64 iValue = rkValue >> 2;

            return string.Format("{0}[{1}, {2}, {3}] ({4})",
                this.GetType().Name, fX100, fInt, iValue, this.DoubleValue);
        }

        public static explicit operator double(RKNumber value)
        {
            return value.DoubleValue;
        }

        public static explicit operator RKNumber(double value)
        {
            // Non-negative values whose hundredfold is whole take an integer form: 1.5 gives 150,
            // shifted to 600, and with both flags 603, while 7 gives 28 | 2 = 30; negative and
            // other values fall to the double form.
            double valtimes100 = value * 100;
            bool isInt = Math.Floor(value) == value;

            if (Math.Floor(valtimes100) == valtimes100 && value >= 0.0)
            {
                if (!isInt)
                {
                    int i = (int)valtimes100;
                    UInt32 l1 = ((UInt32)((i) << 2));
                    var ret = new RKNumber(l1 | 0x00000001 | 0x00000002);
                    Contract.Assert(ret.DoubleValue == value);
                    return ret;
                }
                else
                {
                    int i = (int)value;
                    UInt32 l1 = ((UInt32)((i) << 2));
                    var ret = new RKNumber(l1 | (0x00000002));
                    Contract.Assert(ret.DoubleValue == value);
                    return ret;
                }
            }
            else
            {
                var d = BitConverter.DoubleToInt64Bits(value);
                // Shifting right by 34 and back left by 2 moves the double's bits 34 to 63 into
                // bits 2 to 31 with both flags clear, so the dropped mantissa bits make the result
                // close but not always equal.
                var d3 = d >> 34;
                UInt32 d4 = (UInt32)(d3 << 2);
                var ret = new RKNumber(d4);
                Contract.Assert(RKNumber.AreClose(ret.DoubleValue, value));

                return ret;
            }
        }

        public static bool AreClose(double value1, double value2)
        {
            //http://floating-point-gui.de/errors/comparison/
            if (value1 == value2)
                return true;
            // The tolerance grows with both magnitudes, and the added 10 keeps it above zero near
            // zero.
            var epsilon = (Math.Abs(value1) + Math.Abs(value2) + 10.0) * 2.220446049250313E-06;
            double delta = value1 - value2;
            bool t = (-epsilon < delta) && (epsilon > delta);
            Contract.Assert(t);
            return t;
        }

        private double DoubleValue
        {
            get
            {
                bool fX100 = (this.rkValue & 0x0001) != 0;
                bool fInt = (this.rkValue & 0x0002) != 0;
                // This shift is signed, so a negative integer payload keeps its sign.
                Int64 iValue = unchecked((int)rkValue) >> 2;

                if (fInt)
                {
                    double v = iValue;
                    if (!fX100)
                        return v;
                    else
                        return v / 100.0;
                }
                else
                {
                    // Moving the payload back to the top of 64 bits rebuilds a double whose low 34
                    // bits are zero.
                    double v = BitConverter.Int64BitsToDouble(iValue << 34);
                    if (!fX100)
                        return v;
                    else
                        return v / 100.0;
                }
            }
        }

        internal void Read(BinaryReader reader)
        {
            this.rkValue = reader.ReadUInt32();
        }

        public void Write(BinaryWriter writer)
        {
            writer.Write(this.rkValue);
        }

        /// <summary>
        /// True only when decoding the chosen form yields the identical double, so values that lose
        /// mantissa bits in the double form return false.
        /// </summary>
        public static bool CanEncode(double value)
        {
            RKNumber encoded = (RKNumber)value;
            double roundTrip = (double)encoded;
            return roundTrip == value;
        }
    }
}
