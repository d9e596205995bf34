namespace AlroRia.Core.Formatting
{
    /// <summary>
    /// Handed by a host to Format.GetFormattedValue along with the value; the formats here take
    /// no member of it.
    /// </summary>
    public interface IFormatValueConverter
    {
    }
}
