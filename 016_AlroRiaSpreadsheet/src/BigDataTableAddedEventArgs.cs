using System;

namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// A table of data from the server was added to a sheet; Kind tells which data
	/// ("MARKETDATA", "BIGDATATABLE").
	/// </summary>
	public class BigDataTableAddedEventArgs : EventArgs
	{
		public BigDataTableAddedEventArgs(Table table, string kind)
		{
			Table = table;
			Kind = kind;
		}

		public Table Table { get; private set; }
		public string Kind { get; private set; }
	}
}
