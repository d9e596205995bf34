using System;

namespace AlroRia.Spreadsheet.Internals
{
	/// <summary>
	/// Turns something off for the time of a using block: the action given is run on dispose,
	/// once.
	/// </summary>
	internal sealed class Disabler : IDisposable
	{
		private Action _restore;

		public Disabler(Action disable, Action restore)
		{
			disable();
			_restore = restore;
		}

		public void Dispose()
		{
			if (_restore != null)
				_restore();
			_restore = null;
		}
	}
}
