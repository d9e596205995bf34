using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;

namespace AlroRia.Spreadsheet.UI
{
	/// <summary>
	/// Filling from a range of cells (the fill handle, Fill Down, Fill Right...): the target is a
	/// number of rows or columns next to the source, highlighted while it is chosen. Each line of
	/// the source (a column when filling up or down, a row else) repeats into the target, cell for
	/// cell with formats and formulas, or, with increment, goes on as a series: numbers by their
	/// step (1 after a single one), texts ending in a number such as "Item 3", month and day names.
	/// </summary>
	public class AutoFill
	{
		private static readonly Regex PrefixedNumber = new Regex(@"^(.*?)(\d+(?:\.\d+)?)$");
		private readonly UIElement _element;
		private NavigationDirection _direction;
		private bool _isEnabled;

		public AutoFill(CellsRange source, UIElement element)
		{
			Source = source;
			_element = element;
		}

		public CellsRange Source { get; private set; }

		public CellsRange Target { get; private set; }

		public bool UseIncrement { get; set; }

		/// <summary>
		/// False while the target is empty (the mouse back inside the source), with no highlight.
		/// </summary>
		public bool IsEnabled
		{
			get { return _isEnabled; }
			set
			{
				_isEnabled = value;
				if (_element != null)
					SpreadsheetElement.SetHighlightFor(_element, value ? Target : null);
			}
		}

		/// <summary>
		/// Whether filling makes a series without being asked: texts with a number or names go on,
		/// numbers go on when a line has more than one; a single number is repeated.
		/// </summary>
		public bool HasNaturalIncrement
		{
			get { return getLines().Any(l => getSeries(l) != null && !(l.Count == 1 && l[0].Value is double)); }
		}

		/// <summary>
		/// The target: count rows or columns beyond the source towards the direction, within the
		/// sheet.
		/// </summary>
		public void SetTarget(NavigationDirection direction, int count)
		{
			_direction = direction;
			CellAddress tl = Source.Address.TopLeft, br = Source.Address.BottomRight;
			RangeAddress address;
			switch (direction)
			{
				case NavigationDirection.Down:
					address = new RangeAddress(new CellAddress(br.Row + 1, tl.Column), new CellAddress(Math.Min(br.Row + count, CellAddress.MaxRowIndex), br.Column));
					break;
				case NavigationDirection.Up:
					address = new RangeAddress(new CellAddress(Math.Max(tl.Row - count, 0), tl.Column), new CellAddress(tl.Row - 1, br.Column));
					break;
				case NavigationDirection.Right:
					address = new RangeAddress(new CellAddress(tl.Row, br.Column + 1), new CellAddress(br.Row, Math.Min(br.Column + count, CellAddress.MaxColumnIndex)));
					break;
				default:
					address = new RangeAddress(new CellAddress(tl.Row, Math.Max(tl.Column - count, 0)), new CellAddress(br.Row, tl.Column - 1));
					break;
			}
			Target = CellsRange.Create(Source.Worksheet, address);
			IsEnabled = true;
		}

		/// <summary>
		/// Fills the target, as one undo step; nothing while disabled.
		/// </summary>
		public void Apply()
		{
			if (!IsEnabled || Target == null)
				return;
			var worksheet = Source.Worksheet;
			var step = getStep(_direction);
			int count = step.Row != 0 ? Target.RowSpan : Target.ColumnSpan;
			using (worksheet.CreateUndoScope("AutoFill"))
			{
				foreach (List<Cell> line in getLines())
				{
					var series = UseIncrement ? getSeries(line) : null;
					Cell last = line[line.Count - 1];
					for (int k = 1; k <= count; k++)
					{
						Cell target = worksheet[last.Address + new CellRelativeAddress(step.Row * k, step.Column * k)];
						RangeFunctions.ApplyAll.Apply(line[(k - 1) % line.Count], target);
						if (series != null)
							target.Value = series(k);
					}
				}
			}
		}

		private static CellRelativeAddress getStep(NavigationDirection direction)
		{
			switch (direction)
			{
				case NavigationDirection.Down: return new CellRelativeAddress(1, 0);
				case NavigationDirection.Up: return new CellRelativeAddress(-1, 0);
				case NavigationDirection.Right: return new CellRelativeAddress(0, 1);
				default: return new CellRelativeAddress(0, -1);
			}
		}

		/// <summary>
		/// The lines of the source in the fill direction, the cell next to the target last.
		/// </summary>
		private IEnumerable<List<Cell>> getLines()
		{
			bool vertical = _direction == NavigationDirection.Down || _direction == NavigationDirection.Up;
			bool reversed = _direction == NavigationDirection.Up || _direction == NavigationDirection.Left;
			CellAddress tl = Source.Address.TopLeft, br = Source.Address.BottomRight;
			for (int i = vertical ? tl.Column : tl.Row; i <= (vertical ? br.Column : br.Row); i++)
			{
				var line = new List<Cell>();
				for (int j = vertical ? tl.Row : tl.Column; j <= (vertical ? br.Row : br.Column); j++)
					line.Add(vertical ? Source.Worksheet[j, i] : Source.Worksheet[i, j]);
				if (reversed)
					line.Reverse();
				yield return line;
			}
		}

		/// <summary>
		/// The k-th value after a line, or null when its values make no series (formulas, empty
		/// cells, mixed values).
		/// </summary>
		private static Func<int, object> getSeries(List<Cell> line)
		{
			if (line.Any(c => c.Formula != null || c.Value == null))
				return null;
			var values = line.Select(c => c.Value).ToList();
			int n = values.Count;
			if (values.All(v => v is double))
			{
				double first = (double)values[0], last = (double)values[n - 1];
				double step = n > 1 ? (last - first) / (n - 1) : 1;
				return k => last + k * step;
			}
			if (!values.All(v => v is string))
				return null;
			var texts = values.Cast<string>().ToList();
			var list = StandardStringAutoFillFunctions.GetAll().FirstOrDefault(l => texts.All(t => l.Contains(t)));
			if (list != null)
			{
				int index = list.IndexOf(texts[n - 1]);
				return k => list[(index + k) % list.Count];
			}
			var matches = texts.Select(t => PrefixedNumber.Match(t)).ToList();
			if (!matches.All(m => m.Success && m.Groups[1].Value == matches[0].Groups[1].Value))
				return null;
			var function = new PrefxedDoubleAutoFillFunction(matches[0].Groups[1].Value,
				double.Parse(matches[0].Groups[2].Value, CultureInfo.InvariantCulture),
				double.Parse(matches[n - 1].Groups[2].Value, CultureInfo.InvariantCulture), n);
			return function.GetValue;
		}
	}
}
