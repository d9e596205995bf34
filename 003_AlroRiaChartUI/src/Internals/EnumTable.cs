namespace AlroRia.Chart.UI.Internals
{
    /// <summary>
    /// Display names of enum values, named Type_Value.
    /// </summary>
    internal static class EnumTable
    {
        public const string ChartShape_Cone = "Cone";
        public const string ChartShape_Cylinder = "Cylinder";
        public const string ChartShape_Pyramid = "Pyramid";
    }
}
