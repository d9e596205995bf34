/*
 * Constraint kinds keyed by the short XML names that XmlSerializer reads and writes through
 * XmlEnum. No member has an explicit value, so each takes its position, from None at 0 to the last
 * member at 63.
 */
using System.Xml.Serialization;

namespace AlroRia.Drawing.Diagram
{
    /// <summary>
    /// The type of constraint being applied to the element.
    /// </summary>
    internal enum ConstraintType
    {
        /// <summary>
        /// None is value 0, so a field of this type that was never assigned reads as None.
        /// </summary>
        [XmlEnum("none")]
        None,

        /// <summary>
        /// AlignmentOffset is 1, and each later member counts up by one in declaration order.
        /// Inserting, removing or reordering members changes the integer values that casts or
        /// stored numbers rely on, though the XML strings stay the same.
        /// </summary>
        [XmlEnum("alignOff")]
        AlignmentOffset,

        [XmlEnum("begMarg")]
        BeginningMargin,

        [XmlEnum("bendDist")]
        BendingDistance,

        [XmlEnum("begPad")]
        BeginningPadding,

        [XmlEnum("b")]
        Bottom,

        [XmlEnum("bMarg")]
        BottomMargin,

        [XmlEnum("bOff")]
        BottomOffset,

        [XmlEnum("ctrX")]
        CenterHeight,

        [XmlEnum("ctrXOff")]
        CenterXOffset,

        [XmlEnum("ctrY")]
        CenterWidth,

        [XmlEnum("ctrYOff")]
        CenterYOffset,

        [XmlEnum("connDist")]
        ConnectionDistance,

        [XmlEnum("diam")]
        Diameter,

        [XmlEnum("endMarg")]
        EndMargin,

        [XmlEnum("endPad")]
        EndPadding,

        [XmlEnum("h")]
        Height,

        [XmlEnum("hArH")]
        ArrowheadHeight,

        [XmlEnum("hOff")]
        HeightOffset,

        [XmlEnum("l")]
        Left,

        [XmlEnum("lMarg")]
        LeftMargin,

        [XmlEnum("lOff")]
        LeftOffset,

        [XmlEnum("r")]
        Right,

        [XmlEnum("rMarg")]
        RightMargin,

        [XmlEnum("rOff")]
        RightOffset,

        /// <summary>
        /// PrimaryFontSize is 25, PyramidAccentRatio 26 and SecondaryFontSize 27.
        /// </summary>
        [XmlEnum("primFontSz")]
        PrimaryFontSize,

        [XmlEnum("pyraAcctRatio")]
        PyramidAccentRatio,

        [XmlEnum("secFontSz")]
        SecondaryFontSize,

        [XmlEnum("sibSp")]
        SiblingSpacing,

        [XmlEnum("secSibSp")]
        SecondarySiblingSpacing,

        [XmlEnum("sp")]
        Spacing,

        [XmlEnum("stemThick")]
        StemThickness,

        [XmlEnum("t")]
        Top,

        [XmlEnum("tMarg")]
        TopMarggin,

        [XmlEnum("tOff")]
        TopOffset,

        /// <summary>
        /// UserA through UserZ are 26 consecutive members, from UserA = 35 to UserZ = 60,
        /// serialized as userA to userZ.
        /// </summary>
        [XmlEnum("userA")]
        UserA,

        [XmlEnum("userB")]
        UserB,

        [XmlEnum("userC")]
        UserC,

        [XmlEnum("userD")]
        UserD,

        [XmlEnum("userE")]
        UserE,

        [XmlEnum("userF")]
        UserF,

        [XmlEnum("userG")]
        UserG,

        [XmlEnum("userH")]
        UserH,

        [XmlEnum("userI")]
        UserI,

        [XmlEnum("userJ")]
        UserJ,

        [XmlEnum("userK")]
        UserK,

        [XmlEnum("userL")]
        UserL,

        [XmlEnum("userM")]
        UserM,

        [XmlEnum("userN")]
        UserN,

        [XmlEnum("userO")]
        UserO,

        [XmlEnum("userP")]
        UserP,

        [XmlEnum("userQ")]
        UserQ,

        [XmlEnum("userR")]
        UserR,

        [XmlEnum("userS")]
        UserS,

        [XmlEnum("userT")]
        UserT,

        [XmlEnum("userU")]
        UserU,

        [XmlEnum("userV")]
        UserV,

        [XmlEnum("userW")]
        UserW,

        [XmlEnum("userX")]
        UserX,

        [XmlEnum("userY")]
        UserY,

        [XmlEnum("userZ")]
        UserZ,

        /// <summary>
        /// Width follows UserZ and so is 61, with ArrowheadWidth at 62 and the final member at 63.
        /// </summary>
        [XmlEnum("w")]
        Width,

        [XmlEnum("wArH")]
        ArrowheadWidth,

        [XmlEnum("wOff")]
        WiwdthOffset
    }
}
