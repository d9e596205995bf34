using AlroRia.Core.Notification;

namespace AlroRia.Spreadsheet.UI
{
	/// <summary>
	/// One page of the format dialog: it keeps its values apart from the range and writes them
	/// only once something was changed on it.
	/// </summary>
	internal abstract class FormatterBase : ViewModelBase
	{
		public bool IsDirty { get; private set; }

		protected void SetDirty()
		{
			IsDirty = true;
		}

		/// <summary>
		/// A formatter that nothing changed leaves the selection as it is.
		/// </summary>
		public void Apply(Range selection)
		{
			if (IsDirty)
				ApplyOverride(selection);
		}

		protected abstract void ApplyOverride(Range selection);
	}
}
