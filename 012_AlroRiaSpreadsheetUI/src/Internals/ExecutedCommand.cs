/*
 * Holds a routed WPF command together with the parameter it was run with; both are set once in the
 * constructor and only exposed through read-only properties.
 */
using System;
using System.Windows;
using AlroRia.Core;
using AlroRia.Drawing;
using AlroRia.Spreadsheet.UI.Properties;

namespace AlroRia.Spreadsheet.UI.Internals
{
	class ExecutedCommand
	{
		private readonly System.Windows.Input.RoutedCommand _command;
	    private readonly Object _parameter;

		public ExecutedCommand(System.Windows.Input.RoutedCommand command, Object parameter)
		{
			_command = command;
		    _parameter = parameter;
		}

	    public object Parameter
	    {
	        get { return _parameter; }
	    }

	    public System.Windows.Input.RoutedCommand Command
	    {
	        get { return _command; }
	    }
	}	
}
