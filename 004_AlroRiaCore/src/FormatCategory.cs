namespace AlroRia.Core
{
    /// <summary>
    /// The kind of a number format, as the format dialog groups them.
    /// </summary>
    public enum FormatCategory
    {
        General,
        Number,
        Currency,
        Accounting,
        Date,
        Time,
        Percent,
        Fraction,
        Scientific,
        Text,
        Special,
        Custom
    }
}
