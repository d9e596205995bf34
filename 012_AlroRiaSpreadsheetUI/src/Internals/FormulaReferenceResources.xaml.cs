/*
 * Lets the user drag the highlighted formula references on the grid with the mouse. A mouse down
 * on a resizer element captures the mouse; for a move it also stores the offset from the
 * reference's top-left to the clicked cell. While captured, mouse moves either shift the
 * FormulaReference or extend it toward the cell under the pointer, and mouse up releases the
 * capture. onLoaded captures the mouse for the newest reference when the edited cell asks for it.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Diagnostics;
using EC = System.Diagnostics.Contracts.Contract;
using AlroRia.Spreadsheet;
using AlroRia.UI;
using System.Collections.ObjectModel;

namespace AlroRia.Spreadsheet.UI.Internals {
    public partial class FormulaReferenceResources : ResourceDictionary {
        public FormulaReferenceResources() {
            InitializeComponent();
        }

        //loaded from XAML
        void onMouseDown(object sender, MouseButtonEventArgs args) {
            // Elements that are not FrameworkElements or have no resizer type are ignored and
            // never capture the mouse.
            var element = args.Source as FrameworkElement;
            if (element == null) return;
            var rt = ResizeElement.GetResizerType(element);
            if (rt == ResizerType.None) return;
            if (rt == ResizerType.Move) {
                var worksheetGrid = WindowServices.GetAncestor<WorksheetGrid>(element);
                var mousePos = args.MouseDevice.GetPosition(worksheetGrid);
                var formulaReference = (FormulaReference)element.DataContext;
                var pane = SpreadsheetElement.GetWorksheetPane(element);
                var mouseCell = pane.GetCellAddressAt(mousePos);
                var topLeft = formulaReference.AsRangeAddress().TopLeft;
                // Clicking C5 inside a reference whose top-left is B3 stores the offset from B3 to
                // C5.
                ResizeElement.SetMoveOffset(element, mouseCell - topLeft);
            }

            Mouse.Capture(element);
        }

        void onMouseUp(object sender, MouseButtonEventArgs args) {
            // The capture is released only when this element holds it.
            if (Mouse.Captured == args.Source) {
                ((IInputElement)args.Source).ReleaseMouseCapture();
                EC.Assert(Mouse.Captured == null);
            }
        }

        void onMouseMove(object sender, MouseEventArgs args) {
            // Moves are ignored unless this element captured the mouse in onMouseDown or onLoaded.
            if (Mouse.Captured != args.Source) return;
            System.Diagnostics.Debug.WriteLine("Moving on " + sender);

            var resizerType = ResizeElement.GetResizerType((DependencyObject)args.Source);
            var target = (FrameworkElement)args.Source;
            var pane = SpreadsheetElement.GetWorksheetPane(target);
            var worksheetGrid = WindowServices.GetAncestor<WorksheetGrid>(target);
            if (pane == null) { Debug.WriteLine("no pane"); return; }
            var cell = pane.GetCellAddressAt(args.GetPosition(worksheetGrid));
            var formulaReference = (FormulaReference)target.DataContext;
            if (resizerType == ResizerType.Move) {
                var offset = ResizeElement.GetMoveOffset(target);
                var mousePos = args.GetPosition(worksheetGrid);
                cell = pane.GetCellAddressAt(mousePos);
                // Taking the stored offset off the cell under the pointer gives the new top-left.
                // With the B3 to C5 offset and the pointer on E7, the top-left becomes D5, and the
                // reference moves by the step from B3 to D5.
                cell -= offset;
                formulaReference.Move(cell - formulaReference.AsRangeAddress().TopLeft);
            } else {
                // Other resizer types extend the reference toward the cell from the dragged edge
                // or corner, and the pane scrolls to keep that cell visible.
                formulaReference.Extend(cell, ResizeElement.GetResizerType(target));
                pane.EnsureVisible(cell);
            }
        }

        void onLoaded(object sender, RoutedEventArgs e) {
            var element = (FrameworkElement)sender;
            var editedCell = EditionElement.GetEditedCell(element);
            if (editedCell != null && editedCell._wantsCapture) {
                ObservableCollection<FormulaReference> references = editedCell.Formula.References;
                object tdc = element.DataContext;
                // Only the last reference in the formula's list takes the capture, and the flag is
                // cleared first so that it happens once.
                if (tdc == references[references.Count - 1]) {
                    editedCell._wantsCapture = false;
                    System.Diagnostics.Debug.WriteLine("Capturing" + element.DataContext);
                    Mouse.Capture((IInputElement)sender);
                }
            }
        }

    }
}
