/*
 * Feeds a cell's text to the WPF text formatter as styled runs, drawing the range between
 * SelectionIndex and OtherIndex with an inverted foreground color. GetTextRun walks the runs that
 * the derived class yields from GetRuns and adds up their lengths to find the run holding the
 * requested index. It trims that run to start at the index, then cuts it at the selection bounds
 * so selected and unselected pieces arrive as separate runs. Changing either index raises
 * PropertyChanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using System.Windows.Media.TextFormatting;
using System.ComponentModel;

namespace AlroRia.Spreadsheet.UI.Internals
{
	abstract class CellTextSourceBase : TextSource, INotifyPropertyChanged
	{
		PropertyChangedEventHandler _propertyChanged;

		public event PropertyChangedEventHandler PropertyChanged
		{
			// Lock-free subscribe: if another thread swaps the field between the read and the
			// CompareExchange, the loop retries with the newer value, so no handler is lost.
			add
			{
				var handler = _propertyChanged;
				PropertyChangedEventHandler current;
				do
				{
					current = handler;
					PropertyChangedEventHandler changed = (PropertyChangedEventHandler)Delegate.Combine(current, value);

					handler = System.Threading.Interlocked.CompareExchange(ref this._propertyChanged, changed, current);
				}
				while (handler != current);
			}
			remove
			{
				var handler = _propertyChanged;
				PropertyChangedEventHandler current;
				do
				{
					current = handler;
					PropertyChangedEventHandler changed = (PropertyChangedEventHandler)Delegate.Remove(current, value);

					handler = System.Threading.Interlocked.CompareExchange(ref this._propertyChanged, changed, current);
				}
				while (handler != current);
			}
		}
		 internal void NotifyPropertyChanged(String propertyName)
        {
            // Copying to a local keeps a concurrent unsubscribe from nulling the delegate between
            // the check and the call.
            var handler = _propertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
        }

		 public override TextSpan<CultureSpecificCharacterBufferRange> GetPrecedingText(int textSourceCharacterIndexLimit)
		 {
			 // Only forward retrieval through GetTextRun is supported.
			 throw new NotSupportedException();
		 }

		 public override int GetTextEffectCharacterIndexFromTextSourceCharacterIndex(int textSourceCharacterIndex)
		 {
			 throw new NotSupportedException();
		 }

		 public override TextRun GetTextRun(int textSourceCharacterIndex)
		 {
			 // Example: runs "ab" and "cde", index 3. The first run gives 2+0>3 false, so offset
			 // becomes 2. The second gives 3+2>3, relativeOffset 1, so the run becomes "de".
			 int offset = 0;
			 foreach (var run in GetRuns())
			 {
				 if (run.Length + offset > textSourceCharacterIndex)
				 {
					 int relativeOffset = textSourceCharacterIndex - offset;

					 CellTextRun run2;

					 if (relativeOffset == 0) run2 = run;
					 else
					 {
						 run2 = new CellTextRun(run.Text.Substring(relativeOffset, run.Length - relativeOffset), run.Properties);
					 }

					 // Equal indices mean no selection, so the run is not split.
					 if (MinIndex < MaxIndex)
					 {
						 // p1 and p2 bound the trimmed run in absolute positions.
						 int p1 = offset + relativeOffset;
						 int p2 = offset + run.Length;

						 if (p1 < MaxIndex && p2 > MinIndex)
						 {
							 if (textSourceCharacterIndex < MinIndex)
							 {
								 // Stops the run at the selection start, so the next call begins
								 // on the boundary. For example, MinIndex 5 and p1 3 give 2
								 // characters.
								 run2 = new CellTextRun(run2.Text.Substring(0, MinIndex - p1), run2.Properties);
							 }
							 else if (textSourceCharacterIndex > MaxIndex)
							 {
								 run2 = new CellTextRun(run2.Text.Substring(MaxIndex - p1, p2 - p2), run2.Properties);
							 }
							 else
							 {
								 // The index lies inside the selection: the text is clipped to its
								 // end, the foreground is inverted, and the background is kept.
								 int start = Math.Max(MinIndex, p1);
								 int end = Math.Min(MaxIndex, p2);

								 run2 = new CellTextRun(run2.Text.Substring(start - p1, end - start),
									 new CellInheritedTextRunProperties(
										 run2.Properties,
										 InvertBrush(run2.Properties.ForegroundBrush),
										 run2.Properties.BackgroundBrush));
							 }
						 }
					 }

					 return run2.GetTextCharacters();
				 }

				 offset += run.Length;
			 }

			 // An index past all runs ends the paragraph.
			 return new TextEndOfParagraph(1);
		 }

		 /// <summary>
		 /// Non-solid brushes come back unchanged. Each channel becomes 255 minus itself, so
		 /// (255,0,0) becomes (0,255,255), and FromRgb makes the result opaque.
		 /// </summary>
		 private static Brush InvertBrush(Brush brush)
		 {
			 SolidColorBrush solid = brush as SolidColorBrush;

			 if (solid == null)
				 return brush;

			 Color c = solid.Color;
			 c = Color.FromRgb((byte)(255 - c.R), (byte)(255 - c.G), (byte)(255 - c.B));
			 return new SolidColorBrush(c);
		 }

		protected abstract IEnumerable<CellTextRun> GetRuns();

		int _otherIndex;

		/// <summary>
		/// Anyone can set this end of the selection, while SelectionIndex can only be set by
		/// derived classes.
		/// </summary>
		public int OtherIndex
		{
			get { return _otherIndex; }
			set
			{
				_otherIndex = value;
				NotifyPropertyChanged("OtherIndex");
			}
		}


		int _selectionIndex;

		public virtual int SelectionIndex
		{
			get { return _selectionIndex; }
			protected set
			{
				_selectionIndex = value;
				NotifyPropertyChanged("SelectionIndex");
			}
		}

		/// <summary>
		/// MinIndex and MaxIndex order the two ends, so either end may be the larger.
		/// </summary>
		protected internal int MinIndex
		{
			get { return Math.Min(SelectionIndex, OtherIndex); }
		}

		protected internal int MaxIndex
		{
			get { return Math.Max(SelectionIndex, OtherIndex); }
		}
	}
}
