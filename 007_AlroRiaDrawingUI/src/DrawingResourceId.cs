namespace AlroRia.Drawing.UI
{
    /// <summary>
    /// Default templates for a shape object
    /// </summary>
    internal enum DrawingResourceId
    {
        /// <summary>
        /// Values follow declaration order from zero, so reordering changes each member's number.
        /// </summary>
        ColorComboBoxStyle,
        FillControlTemplate,
        LineFillControlTemplate,
        LineStyleControlTemplate,
    }
}
