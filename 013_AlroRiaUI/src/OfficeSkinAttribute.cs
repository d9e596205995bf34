using System;

namespace AlroRia.UI
{
    /// <summary>
    /// Marks a resource dictionary as an office skin. OfficeBrushes adds the blue skin only when no
    /// merged dictionary of the application carries this attribute.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class OfficeSkinAttribute : Attribute
    {
    }
}
