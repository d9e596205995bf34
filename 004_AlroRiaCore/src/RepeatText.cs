namespace AlroRia.Core
{
    /// <summary>
    /// Formatted text repeated to fill the cell's width ("*-" in a format code).
    /// </summary>
    public class RepeatText
    {
        public RepeatText(string text)
        {
            Text = text;
        }

        public string Text { get; private set; }

        public override string ToString()
        {
            return Text;
        }
    }
}
