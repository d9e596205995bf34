/*
 * Holds a 32-bit value split in two, with the low 16 bits in the signed Integral and the high 16
 * bits in Fractional.
 */
namespace AlroRia.Spreadsheet.Formats.Biff.OfficeArt
{
    struct FixedPoint
    {
        short Integral;
        ushort Fractional;
        public FixedPoint(int getIntValue)
        {
            Integral = (short)(getIntValue & 0xFFFF);
            Fractional = (ushort)(getIntValue >> 16);
        }
    }
}
