namespace AlroRia.Core
{
    /// <summary>
    /// One step that an undo manager can replay; Merge lets a step absorb the next one.
    /// </summary>
    public interface IUndoUnit
    {
        void Do();
        bool Merge(IUndoUnit unit);
    }
}
