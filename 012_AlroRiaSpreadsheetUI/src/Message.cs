using System.Windows.Input;

namespace AlroRia.Spreadsheet.UI
{
	/// <summary>
	/// An entry of a list that is no value but a text with the command it stands for.
	/// </summary>
	public class Message
	{
		public Message(string text, ICommand command)
		{
			Text = text;
			Command = command;
		}

		public string Text { get; private set; }
		public ICommand Command { get; private set; }

		public override string ToString()
		{
			return Text;
		}
	}
}
