namespace AlroRia.Spreadsheet.StandardAddIn
{
    /// <summary>
    /// When payments fall due in each period. The loan formulas multiply the rate by the value,
    /// so the values must stay 0 and 1.
    /// </summary>
    public enum PaymentType
    {
        EndOrNotSpecified = 0,
        Beginning = 1,
    }
}
