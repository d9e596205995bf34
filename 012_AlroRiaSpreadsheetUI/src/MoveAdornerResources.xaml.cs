/*
 * Resource dictionary code-behind whose handler lets a drag on a Thumb move an Anchor. The Thumb's
 * DataContext must be the Anchor to move.
 */
using System.Windows;
using System.Windows.Controls;
using AlroRia.Spreadsheet.Drawing;
using System.Windows.Controls.Primitives;

namespace AlroRia.Spreadsheet.UI
{
    public partial class MoveAdornerResources : ResourceDictionary
    {
        public MoveAdornerResources()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The horizontal and vertical changes from the drag are passed to Anchor.Drag without
        /// scaling, so the anchor moves by the same amounts.
        /// </summary>
        void OnDragDelta(object sender, DragDeltaEventArgs args)
        {
            Thumb t = (Thumb)sender;
            Anchor anchor = (Anchor)t.DataContext;
            anchor.Drag(args.HorizontalChange, args.VerticalChange);
        }
    }
}
