/*
 * Five setting bits 0x1 to 0x10, each paired with a fUse bit shifted left 16, e.g.
 * fc3DConstrainRotation 0x10 with 0x100000.
 */
namespace AlroRia.Spreadsheet.Formats.Biff.OfficeArt
{
    /// <summary>
    /// Lacks [Flags], so combined values print as numbers.
    /// </summary>
    internal enum ThreeDStyleBooleanProperties
    {
        fc3DFillHarsh = 0x00000001,
        fc3DKeyHarsh = 0x00000002,
        fc3DParallel = 0x00000004,
        fc3DRotationCenterAuto = 0x00000008,
        fc3DConstrainRotation = 0x00000010,
        fUsefc3DFillHarsh = 0x00010000,
        fUsefc3DKeyHarsh = 0x00020000,
        fUsefc3DParallel = 0x00040000,
        fUsefc3DRotationCenterAuto = 0x00080000,
        fUsefc3DConstrainRotation = 0x00100000,
    }
}
