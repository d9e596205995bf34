namespace AlroRia.Drawing
{
    /// <summary>
    /// The theme colour numbers of spreadsheet formats, where the light colours come before the
    /// dark ones: 0 is Background1 (lt1) and 1 is Text1 (dk1).
    /// </summary>
    public enum ColorSchemeIndex
    {
        Background1 = 0,
        Text1 = 1,
        Background2 = 2,
        Text2 = 3,
        Accent1 = 4,
        Accent2 = 5,
        Accent3 = 6,
        Accent4 = 7,
        Accent5 = 8,
        Accent6 = 9,
        Hyperlink = 10,
        FollowedHyperlink = 11
    }
}
