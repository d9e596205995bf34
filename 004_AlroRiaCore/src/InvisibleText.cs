namespace AlroRia.Core
{
    /// <summary>
    /// Formatted text that is measured but not drawn.
    /// </summary>
    public class InvisibleText
    {
        public InvisibleText(string text)
        {
            Text = text;
        }

        public string Text { get; private set; }

        public override string ToString()
        {
            return new string(' ', Text.Length);
        }
    }
}
