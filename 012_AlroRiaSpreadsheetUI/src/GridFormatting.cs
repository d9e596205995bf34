/*
 * Wires spreadsheet formatting, clearing, theme and table commands to a UI element, and implements
 * their handlers against the worksheet found from the command sender. EnableCommands is the entry
 * point: it adds command bindings, key gestures and can-execute checks. Most handlers then receive
 * the resolved Worksheet and act on its current Selection. Cell formatting goes through
 * Selection.SetCellValue or ToggleCellValue, row and column sizing goes through dimension objects
 * taken from full row or column ranges, and table creation opens a naming dialog before adding the
 * table and its defined name to the workbook. The handlers keep no state of their own; everything
 * they change lives on the worksheet, its workbook or the editor root that records the last
 * executed command.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using AlroRia.Drawing;
using AlroRia.UI;

using AlroRia.Spreadsheet.UI.Internals;
using AlroRia.Spreadsheet;
using AlroRia.Spreadsheet.Internals;
using AlroRia.Spreadsheet.UI.Internals.Resources;
using AlroRia.Spreadsheet.Expressions;
using AlroRia.Drawing.UI;
using GenericGridControl.Model;
using EvriMexs.DomainEntities;

namespace AlroRia.Spreadsheet.UI
{
    /// <summary>
    /// The handlers in this class are private, so outside code reaches them only through the
    /// bindings that EnableCommands adds; True is the other internal member.
    /// </summary>
    class GridFormatting
    {
        /// <summary>
        /// Can-execute handler that always enables the command and marks the query handled so it
        /// stops routing. It is used for theme and tab color commands, which need no protection or
        /// login check.
        /// </summary>
        internal static void True(object sender, CanExecuteRoutedEventArgs args)
        {
            args.CanExecute = true;
            args.Handled=true;
        }

        /// <summary>
        /// Resolves the worksheet bound to the sender element. Callers such as the theme handlers
        /// use the result without a null check.
        /// </summary>
        static Worksheet getWorksheet(object sender)
        {
            return WorksheetHelper.GetWorksheet(sender);
        }

        /// <summary>
        /// Re-executes the command last recorded on the editor root; F4 is bound to this in
        /// EnableCommands.
        /// </summary>
        static void onRepeatLastCommand(object sender, ExecutedRoutedEventArgs e)
        {            
            var worksheet = getWorksheet(sender);
            // While the redo stack holds entries (after an undo), repeat does nothing. The event
            // is also left unhandled in that case, so it can keep routing.
            if (worksheet.Workbook.UndoManager.RedoStack.Count > 0) 
                return;

            // The last command is stored on the editor root rather than on the sender. Any element
            // under the same root therefore repeats the same command with the same parameter,
            // targeted at the sender.
            var editorRoot = EditionElement.GetEditorRoot((DependencyObject)sender);
            var lastRootCommand = EditionElement.GetLastExecutedCommand(editorRoot);
            if (lastRootCommand != null)      
                lastRootCommand.Command.Execute(lastRootCommand.Parameter, (IInputElement)sender);
            // Marked handled even when no command has been recorded yet.
            e.Handled = true;  
        }

        /// <summary>
        /// Registers the formatting commands on g. Each call adds a fresh set of bindings and
        /// gestures, so calling it twice on one element duplicates them. In each helper call the
        /// last argument is the can-execute check: protection functions gate edits on a protected
        /// sheet, while the two server table commands use the login check instead.
        /// </summary>
        internal static void EnableCommands(UIElement g)
        {
            g.CommandBindings.Add(new CommandBinding(
                    OfficeApplicationCommands.RepeatLastCommand, onRepeatLastCommand, True
                    ));
            // F4 with no modifiers triggers the repeat command bound just above.
            g.InputBindings.Add(new KeyBinding(OfficeApplicationCommands.RepeatLastCommand, Key.F4, ModifierKeys.None));
            
            // Ctrl+Y is added as a Redo gesture, but this method registers no execute handler for
            // Redo.
            g.InputBindings.Add(new KeyBinding(ApplicationCommands.Redo, Key.Y, ModifierKeys.Control));


            // Theme, color scheme, font scheme and tab color use plain CommandBindings with True.
            // They stay enabled whatever the sheet protection is, and their handlers read
            // ExecutedRoutedEventArgs themselves.
            g.CommandBindings.Add(new CommandBinding(
                    ThemeCommands.SetTheme, onSetTheme, True
                    ));
            g.CommandBindings.Add(new CommandBinding(
                    ThemeCommands.SetColorScheme, onSetColorScheme, True
                    ));
            g.CommandBindings.Add(new CommandBinding(
                    ThemeCommands.SetFontScheme, onSetFontScheme, True
                    ));
            g.CommandBindings.Add(new CommandBinding(
                    SpreadsheetCommands.SetTabColor, OnSetTabColor, True
                    ));

            // Worksheet commands go through GridCommandHelper, which hands the worksheet to a
            // MultiAction. The two-argument form receives the worksheet and parameter; the
            // three-argument form also receives the sender.
            GridCommandHelper.AddRepeatableWorksheetCommandBinding(
                    g, SpreadsheetCommands.SetStyle,
                    new GridCommandHelper.MultiAction<Worksheet, object>(onSetStyle),
                    WorksheetHelper.FormatCellProtectionFunction
                    );

            // Both server-backed table commands require a logged-in session and a worksheet rather
            // than a protection check.
            GridCommandHelper.AddRepeatableWorksheetCommandBinding(
                    g, SpreadsheetCommands.FormatAsTable,
                    new GridCommandHelper.MultiAction<Worksheet, object>(onFormatAsBigDataTable),
                    onIsLoggedWithWorksheet
                    );

            GridCommandHelper.AddRepeatableWorksheetCommandBinding(
                    g, SpreadsheetCommands.MarketData,
                    new GridCommandHelper.MultiAction<Worksheet, object>(onMarketData),
                    onIsLoggedWithWorksheet
                    );

            GridCommandHelper.AddRepeatableWorksheetCommandBinding(
                    g, SpreadsheetCommands.FormatAsStandardTable,
                    new GridCommandHelper.MultiAction<Worksheet, object>(onFormatAsStandardTable),
                    WorksheetHelper.FormatCellProtectionFunction
                    );

            GridCommandHelper.AddRepeatableWorksheetCommandBinding(
                g, SpreadsheetEditingCommands.ClearContents,
                new GridCommandHelper.MultiAction<Worksheet, object>(onClearContents),
                WorksheetHelper.DefaultProtectionFunction
                );
            GridCommandHelper.AddRepeatableWorksheetCommandBinding(
                   g, SpreadsheetEditingCommands.ClearComments,
                   new GridCommandHelper.MultiAction<Worksheet, object>(onClearComments),
                   WorksheetHelper.DefaultProtectionFunction
                   );
            GridCommandHelper.AddRepeatableWorksheetCommandBinding(
                    g, SpreadsheetEditingCommands.ClearHyperlinks,
                    new GridCommandHelper.MultiAction<Worksheet, object>(onClearHyperlinks),
                    WorksheetHelper.DefaultProtectionFunction
                    );
            GridCommandHelper.AddRepeatableWorksheetCommandBinding(
                g, SpreadsheetEditingCommands.ClearFormats,
                new GridCommandHelper.MultiAction<Worksheet, object>(onClearFormats),
                WorksheetHelper.DefaultProtectionFunction
                );
            GridCommandHelper.AddRepeatableWorksheetCommandBinding(
                g, SpreadsheetEditingCommands.ClearAll,
                new GridCommandHelper.MultiAction<Worksheet, object>(onClearAll),
                WorksheetHelper.DefaultProtectionFunction
                );

            // The color commands use the three-argument form because their handlers need the
            // sender to reset highlighting.
            GridCommandHelper.AddRepeatableWorksheetCommandBinding(
                g, OfficeApplicationCommands.SetForeground,
                new GridCommandHelper.MultiAction<object, Worksheet, object>(onSetForeground),
                WorksheetHelper.FormatCellProtectionFunction
                );
            GridCommandHelper.AddRepeatableWorksheetCommandBinding(
                g, OfficeApplicationCommands.SetBackground,
                new GridCommandHelper.MultiAction<object, Worksheet, object>(onSetBackground),
                WorksheetHelper.FormatCellProtectionFunction
                );

            GridCommandHelper.AddRepeatableWorksheetCommandBinding(
                g, EditingCommands.IncreaseFontSize,
                new GridCommandHelper.MultiAction<Worksheet, object>(onIncreaseFontSize),
                WorksheetHelper.FormatCellProtectionFunction
                );
            GridCommandHelper.AddRepeatableWorksheetCommandBinding(
                g, EditingCommands.DecreaseFontSize,
                new GridCommandHelper.MultiAction<Worksheet, object>(onDecreaseFontSize),
                WorksheetHelper.FormatCellProtectionFunction
                );

            GridCommandHelper.AddRepeatableWorksheetCommandBinding(
                g, EditingCommands.ToggleBold,
                new GridCommandHelper.MultiAction<Worksheet, object>(onToggleBold),
                WorksheetHelper.FormatCellProtectionFunction
                );
            // Toggling the Locked property is gated by the format-cells protection function, like
            // other cell formatting.
            GridCommandHelper.AddRepeatableWorksheetCommandBinding(
                g, SpreadsheetCommands.ToggleCellLock,
                new GridCommandHelper.MultiAction<Worksheet, object>(onToggleCellLock),
                WorksheetHelper.FormatCellProtectionFunction
                );
            g.InputBindings.Add(new InputBinding(
                EditingCommands.ToggleBold, 
                new KeyGesture(Key.B, ModifierKeys.Control)));

            GridCommandHelper.AddRepeatableWorksheetCommandBinding(
                g, EditingCommands.ToggleUnderline,
                new GridCommandHelper.MultiAction<Worksheet, object>(onToggleUnderline),
                WorksheetHelper.FormatCellProtectionFunction
                );
            g.InputBindings.Add(new InputBinding(
                EditingCommands.ToggleUnderline,
                new KeyGesture(Key.U, ModifierKeys.Control)));

            GridCommandHelper.AddRepeatableWorksheetCommandBinding(
                g, EditingCommands.ToggleItalic,
                new GridCommandHelper.MultiAction<Worksheet, object>(onToggleItalic),
                WorksheetHelper.FormatCellProtectionFunction
                );
            g.InputBindings.Add(new InputBinding(
                    EditingCommands.ToggleItalic,
                    new KeyGesture(Key.I, ModifierKeys.Control)));

            // Horizontal alignments set the property and then clear ForceFormulaRecalculation on
            // the selection. The vertical alignments below only set their property.
            GridCommandHelper.AddRepeatableWorksheetCommandBinding(
                    g, EditingCommands.AlignLeft,
                    new GridCommandHelper.MultiAction<object, Worksheet, object>(
                        (sender, worksheet, parameter) =>
                            {
                                onSetCellProperty(sender, worksheet, CellProperty.HorizontalAlignment, HorizontalCellAlignment.Left);
                                worksheet.Selection.ClearCellValue(CellProperty.ForceFormulaRecalculation);
                            }
                        ),
                    WorksheetHelper.FormatCellProtectionFunction
                );
            GridCommandHelper.AddRepeatableWorksheetCommandBinding(
                    g, EditingCommands.AlignCenter,
                    new GridCommandHelper.MultiAction<object, Worksheet, object>(
                        (sender, worksheet, parameter) =>
                        {
                            onSetCellProperty(sender, worksheet, CellProperty.HorizontalAlignment, HorizontalCellAlignment.Center);                            
                            worksheet.Selection.ClearCellValue(CellProperty.ForceFormulaRecalculation);
                        }
                        ),
                    WorksheetHelper.FormatCellProtectionFunction
                );
            GridCommandHelper.AddRepeatableWorksheetCommandBinding(
                    g, EditingCommands.AlignRight,
                    new GridCommandHelper.MultiAction<object, Worksheet, object>(
                        (sender, worksheet, parameter) =>
                        {
                            onSetCellProperty(sender, worksheet, CellProperty.HorizontalAlignment, HorizontalCellAlignment.Right);                            
                            worksheet.Selection.ClearCellValue(CellProperty.ForceFormulaRecalculation);
                        }
                        ),
                    WorksheetHelper.FormatCellProtectionFunction
                );

            // Vertical alignment uses AddWorksheetCommandBinding, not the repeatable helper used
            // for horizontal alignment.
            GridCommandHelper.AddWorksheetCommandBinding(
                    g, SpreadsheetEditingCommands.VerticalAlignTop,
                    new GridCommandHelper.MultiAction<object, Worksheet, object>(
                        (sender, s, a) => onSetCellProperty(sender, s, CellProperty.VerticalAlignment, VerticalCellAlignment.Top)
                        ),
                    WorksheetHelper.FormatCellProtectionFunction
                );
            GridCommandHelper.AddWorksheetCommandBinding(
                    g, SpreadsheetEditingCommands.VerticalAlignCenter,
                    new GridCommandHelper.MultiAction<object, Worksheet, object>(
                        (sender, s, a) => onSetCellProperty(sender, s, CellProperty.VerticalAlignment, VerticalCellAlignment.Center)
                        ),
                    WorksheetHelper.FormatCellProtectionFunction
                );
            GridCommandHelper.AddWorksheetCommandBinding(
                    g, SpreadsheetEditingCommands.VerticalAlignBottom,
                    new GridCommandHelper.MultiAction<object, Worksheet, object>(
                        (sender, s, a) => onSetCellProperty(sender, s, CellProperty.VerticalAlignment, VerticalCellAlignment.Bottom)
                        ),
                    WorksheetHelper.FormatCellProtectionFunction
                );

            GridCommandHelper.AddRepeatableWorksheetCommandBinding(
                g, EditingCommands.IncreaseIndentation,
                new GridCommandHelper.MultiAction<Worksheet, object>(onIncreaseIndentation),
                WorksheetHelper.FormatCellProtectionFunction
                );
            GridCommandHelper.AddRepeatableWorksheetCommandBinding(
                 g, EditingCommands.DecreaseIndentation,
                 new GridCommandHelper.MultiAction<Worksheet, object>(onDecreaseIndentation),
                 WorksheetHelper.FormatCellProtectionFunction
                 );

            GridCommandHelper.AddRepeatableWorksheetCommandBinding(
                 g, SpreadsheetEditingCommands.ToggleTextWrapping,
                 new GridCommandHelper.MultiAction<Worksheet, object>(onToggleTextWrapping),
                 WorksheetHelper.FormatCellProtectionFunction
                 );

            GridCommandHelper.AddRepeatableWorksheetCommandBinding(
                g, SpreadsheetEditingCommands.SetFontFamily,
                new GridCommandHelper.MultiAction<Worksheet, object>(onSetFontFamily),
                WorksheetHelper.FormatCellProtectionFunction
                );

            GridCommandHelper.AddRepeatableWorksheetCommandBinding(
                g, SpreadsheetEditingCommands.SetFontSize,
                new GridCommandHelper.MultiAction<Worksheet, object>(onSetFontSize),
                WorksheetHelper.FormatCellProtectionFunction
                );

            // Row commands are gated on the FormatRows protection permission and column commands
            // on FormatColumns, not on cell formatting.
            GridCommandHelper.AddWorksheetCommandBinding(
                g, SpreadsheetCommands.SetRowHeight,
                new GridCommandHelper.MultiAction<object, Worksheet, object>(onSetRowHeight),
                WorksheetHelper.ProtectionFunction(p => p.FormatRows)
                );

            GridCommandHelper.AddWorksheetCommandBinding(
                g, SpreadsheetCommands.AutoFitRowHeight,
                new GridCommandHelper.MultiAction<Worksheet, object>(onAutoFitRowHeight),
                WorksheetHelper.ProtectionFunction(p => p.FormatRows)
                );

            GridCommandHelper.AddWorksheetCommandBinding(
                g, SpreadsheetCommands.AutoFitColumnWidth,
                new GridCommandHelper.MultiAction<Worksheet, object>(onAutoFitColumnWidth),
                WorksheetHelper.ProtectionFunction(p => p.FormatColumns)
                );

            GridCommandHelper.AddWorksheetCommandBinding(
                g, SpreadsheetCommands.SetColumnWidth,
                new GridCommandHelper.MultiAction<object, Worksheet, object>(onSetColumnWidth),
                WorksheetHelper.ProtectionFunction(p => p.FormatColumns)
                );
        }

        /// <summary>
        /// Casts the parameter to SpreadsheetColor and stores it as the tab color through
        /// EnsureProperties. A parameter of another type throws InvalidCastException. Unlike the
        /// theme handlers, this one does not mark the event handled.
        /// </summary>
        private static void OnSetTabColor(object sender, ExecutedRoutedEventArgs e)
        {
            var worksheet = getWorksheet(sender);
            worksheet.EnsureProperties().TabColor = (SpreadsheetColor)e.Parameter;
        }

        /// <summary>
        /// Enables the command only while the user session reports a login and the sender resolves
        /// to a worksheet.
        /// </summary>
        static void onIsLoggedWithWorksheet(object sender, CanExecuteRoutedEventArgs args)
        {
            args.CanExecute = QuantumUserSession.IsLogged && getWorksheet(sender) != null;
            args.Handled = true;
        }

        /// <summary>
        /// Turns the selection into a server-backed table tagged for market data, or restyles the
        /// table it already belongs to. The flow matches onFormatAsBigDataTable and differs only in
        /// the tag passed to NotifyBigDataTableAdded.
        /// </summary>
        private static void onMarketData(Worksheet worksheet, object parameter)
        {
            // The parameter must be a TableStyle, or the cast throws.
            var s = (TableStyle)parameter;            

            Table oldTable = null; 
            
            // Collects the distinct tables behind the selection's non-empty cells. With two or
            // more tables, the second pass finds oldTable already set and the whole command
            // returns with nothing changed. For example, a selection spanning cells of tables A
            // and B exits when it reaches B.
            foreach(var table in worksheet.Selection.GetNonEmptyCells().Select(cell => cell.Table).Where(tt => tt != null).Distinct())
            {                
                if (oldTable != null) return;
                oldTable = table;
            }

            if (oldTable != null)
            {
                // A table that is not local is only restyled, and no dialog or new table follows.
                if (!oldTable.IsLocal)
                {
                    oldTable.Style = s;
                    return;
                }           
                else
                {
                    oldTable.Style = s;
                }            
            }


            // An undo scope labelled with the table string is opened around the dialog.
            using (var scope = worksheet.Workbook.CreateUndoScope(StringTable.Table))
            {
                var w = new TableDefinedNameControl();
                var newName = new TableDefinedName(worksheet.Workbook);
                // The new defined name refers to the current selection. The dialog's DataContext
                // is set to it, and its Comment is read later when the table is added.
                newName.Expression = new RangeReferenceExpression(worksheet.Selection.ToReference(), worksheet);
                w.DataContext = newName;
                WindowServices.ShowDialogOkCancel(
                    w, UIStringTable.NewName, null,
                    _ => 
                        {
                            // The selected authorization item is read dynamically, and its Content
                            // is compared with the UI strings to choose a fixed set of five flags.
                            dynamic auth = w.TableAuthorizations.SelectedItem; 

                            bool isReadWrite;
                            bool bigDataTable;
                            bool persisted;
                            bool canDelete;
                            bool refreshable;
                            // Each recognised choice maps to one flag set. For example, the
                            // insert-update-delete choice is the only one that turns on canDelete
                            // and refreshable. An unrecognised choice gets the same all-false set
                            // as the private choice.
                            if (auth.Content == UIStringTable.IsReadonlyTable) 
                            {
                                isReadWrite = true;
                                bigDataTable = true;
                                persisted = false;
                                canDelete = false;
                                refreshable = false;
                            }
                            else if (auth.Content == UIStringTable.IsInsertOnlyTable)
                            {
                                isReadWrite = false;
                                bigDataTable = true;
                                persisted = true;
                                canDelete = false;
                                refreshable = false;
                            }
                            else if (auth.Content == UIStringTable.IsInsertUpdateDeleteTable)
                            {
                                isReadWrite = false;
                                bigDataTable = true;
                                persisted = true;
                                canDelete = true;
                                refreshable = true;
                            }
                            else if (auth.Content == UIStringTable.IsPrivateTable)
                            {
                                isReadWrite = false;
                                bigDataTable = false;
                                persisted = false;
                                canDelete = false;
                                refreshable = false;
                            }
                            else
                            {
                                isReadWrite = false;
                                bigDataTable = false;
                                persisted = false;
                                canDelete = false;
                                refreshable = false;
                            }

                            // The typed name is checked with the bigDataTable flag. If the check
                            // fails, a message box is shown and no table or name is added.
                            bool isNameAvail = BigDataTableStaticDAL.CheckNameAvailability(
                                w.NameTextBox.Text,
                                bigDataTable);

                            if (!isNameAvail)
                            {
                                MessageBox.Show("Name already exists on the server");
                            }
                            else
                            {
                                // AddTable receives all five flags, and afterwards every column of
                                // the new table's range is auto-fitted.
                                oldTable = worksheet.AddTable(worksheet.Selection, s, w.NameTextBox.Text,
                                        newName.Comment,
                                        bigDataTable, isReadWrite,
                                        canDelete, refreshable, persisted);
                                foreach (var c in oldTable.Range.GetColumns())
                                    c.AutoFit();

                                // The workbook is notified with the market data tag before the
                                // name joins TableDefinedNames.
                                worksheet.Workbook.NotifyBigDataTableAdded(oldTable, "MARKETDATA");

                                worksheet.Workbook.TableDefinedNames.Add(newName);
                            }                                                        
                        },
                    _ => { }
                    );
            }
        }        

        /// <summary>
        /// Auto-fits whole columns. A full-column selection is used as it is, a cell range is
        /// widened to its columns, and any other range kind or no selection does nothing. For
        /// example, cells B2:D9 auto-fit columns B, C and D.
        /// </summary>
        static void onAutoFitColumnWidth(Worksheet worksheet, object parameter)
        {
            var range = worksheet.Selection;
            if (range == null) return;
            var fullColRange = range as FullColumnRange;
            
            if (fullColRange == null && range is CellsRange)
            {
                fullColRange = ((CellsRange)range).ToFullColumnRange();
            }
            if (fullColRange == null) return;

            foreach (var col in fullColRange.GetDimensions())
                col.AutoFit();
        }

        /// <summary>
        /// Auto-fits whole rows by the same rules as columns. For example, cells B2:D4 auto-fit
        /// rows 2 to 4.
        /// </summary>
        static void onAutoFitRowHeight(Worksheet worksheet, object parameter)
        {
            var range = worksheet.Selection;
            if (range == null) return;
            var fullRowRange = range as FullRowRange;
            
            if (fullRowRange == null && range is CellsRange)
            {                
                fullRowRange = ((CellsRange)range).ToFullRowRange();
            }
            if (fullRowRange == null) return;

            foreach (var row in fullRowRange.GetDimensions())
                row.AutoFit();
        }

        /// <summary>
        /// Shows a dialog pre-filled with the first row's height, then applies the typed value to
        /// every row of the selection's full rows.
        /// </summary>
        static void onSetRowHeight(object sender, Worksheet worksheet, object parameter)
        {
            var range = worksheet.Selection;
            if (range == null) return;
            var fullRowRange = range as FullRowRange;

            if (fullRowRange == null && range is CellsRange)
            {
                fullRowRange = ((CellsRange)range).ToFullRowRange();
            }
            if (fullRowRange == null) return;
            var x = new SetDimensionControl();
            // ActualHeight is in device-independent pixels at 96 per inch and is shown in points
            // at 72 per inch. For example, 20 is shown as 15.
            x.TextBox.Text = (fullRowRange.FirstRow.ActualHeight * 72 / 96).ToString();
            WindowServices.ShowDialog(
                x, SpreadsheetCommands.SetRowHeight.Text, sender as UIElement, 
                _ => 
                    {                        
                        double height;
                        // Text that does not parse as a double leaves all rows unchanged.
                        if (!Double.TryParse(x.TextBox.Text, out height)) return;
                        foreach (var row in fullRowRange.GetDimensions())
                            row.Height = height;
                    },
                o => false);
        }

        /// <summary>
        /// Shows a dialog pre-filled with the first column's ActualWidth, without the point
        /// conversion used for rows, then applies the typed width to each column of the selection's
        /// full columns.
        /// </summary>
        static void onSetColumnWidth(object sender, Worksheet worksheet, object parameter)
        {
            var range = worksheet.Selection;
            if (range == null) return;
            var fullColumnRange = range as FullColumnRange;

            if (fullColumnRange == null && range is CellsRange)
            {                
                fullColumnRange = ((CellsRange)range).ToFullColumnRange();
            }
            if (fullColumnRange == null) return;
            var x = new SetDimensionControl();
            x.TextBox.Text = fullColumnRange.FirstColumn.ActualWidth.ToString();
            WindowServices.ShowDialog(
                x, SpreadsheetCommands.SetColumnWidth.Text, sender as UIElement, 
                _ =>
                    {                        
                        double width;
                        // An entry that does not parse leaves every width untouched.
                        if (!Double.TryParse(x.TextBox.Text, out width)) return;
                        foreach (var col in fullColumnRange.GetDimensions())
                            col.Width = width;
                    },
                o => false);
        }

        /// <summary>
        /// Shared setter for alignment: it writes the property to the whole selection, then tells
        /// the sender's spreadsheet element to drop its highlight and clipboard monitor.
        /// </summary>
        static void onSetCellProperty(object sender, Worksheet worksheet, CellProperty p, object value)
        {
            worksheet.Selection.SetCellValue(p, value);
            SpreadsheetElement.ForgetHightlightForAndClipboardMonitor(sender);
        }

        /// <summary>
        /// Toggles wrapping, then auto-fits each selected row that has no custom height, so those
        /// rows follow the new wrapping. Rows with a custom height keep it.
        /// </summary>
        static void onToggleTextWrapping(Worksheet worksheet, object parameter)
        {
            var range = worksheet.Selection;
            range.ToggleCellValue(CellProperty.WrapText);
            foreach (var row in range.GetRows().Where(cc=>!cc.CustomHeight))
            {
                row.AutoFit();
            }
        }

        /// <summary>
        /// The parameter must be a FontFamily, or the cast throws.
        /// </summary>
        static void onSetFontFamily(Worksheet worksheet, object parameter)
        {
            worksheet.Selection.SetCellValue(CellProperty.FontFamily, (FontFamily)parameter);
        }
        static void onSetFontSize(Worksheet worksheet, object parameter)
        {
            worksheet.Selection.SetCellValue(CellProperty.FontSize, Convert.ToDouble(parameter));
        }

        static void onToggleBold(Worksheet worksheet, object parameter)
        {
            worksheet.Selection.ToggleCellValue(CellProperty.FontBold);
        }

        static void onToggleCellLock(Worksheet worksheet, object parameter)
        {
            worksheet.Selection.ToggleCellValue(CellProperty.Locked);
        }

        /// <summary>
        /// With an UnderlineType parameter, the first cell decides the result. If it already has
        /// that type, every selected cell becomes None; otherwise every cell gets that type. For
        /// example, asking for Double when the first cell is Double clears the underline, and when
        /// it is Single all cells become Double. Any other parameter falls back to a plain toggle.
        /// </summary>
        static void onToggleUnderline(Worksheet worksheet, object parameter)
        {
            if (parameter is UnderlineType)
            {
                var parameterUT = (UnderlineType)parameter;
                var underlineType = worksheet.Selection.FirstCell.FontUnderline;
                underlineType = underlineType == parameterUT ? UnderlineType.None : parameterUT;
                worksheet.Selection.SetCellValue(CellProperty.FontUnderline, underlineType);
            }
            else
                worksheet.Selection.ToggleCellValue(CellProperty.FontUnderline);
        }

        static void onToggleItalic(Worksheet worksheet, object parameter)
        {
            worksheet.Selection.ToggleCellValue(CellProperty.FontItalic);
        }


        static void onIncreaseIndentation(Worksheet worksheet, object parameter)
        {
            worksheet.Selection.IncreaseIndentation();
        }

        static void onDecreaseIndentation(Worksheet worksheet, object parameter)
        {
            worksheet.Selection.DecreaseIndentation();
        }


        /// <summary>
        /// The first cell's size drives the whole selection: if the first cell is 11 and the others
        /// are 14, all become 12. GetFirstCellValue must return a boxed double, or the cast throws.
        /// </summary>
        static void onIncreaseFontSize(Worksheet worksheet, object parameter)
        {            
            worksheet.Selection.FontSize =
                    (double)(worksheet.Selection.GetFirstCellValue(CellProperty.FontSize)) + 1;
        }

        /// <summary>
        /// Works like the increase but one point down, floored at 5: 6 becomes 5, and 5 stays 5.
        /// </summary>
        static void onDecreaseFontSize(Worksheet worksheet, object parameter)
        {            
            worksheet.Selection.FontSize = Math.Max(
                (double)(worksheet.Selection.GetFirstCellValue(CellProperty.FontSize)) - 1, 5);
        }

        /// <summary>
        /// The parameter must be a CellStyle; the whole selection takes that style.
        /// </summary>
        static void onSetStyle(Worksheet worksheet, object parameter)
        {
            var cellStyle = (CellStyle)parameter;
            worksheet.Selection.SetStyle(cellStyle);            
        }

        /// <summary>
        /// Same flow as onMarketData, but the workbook is notified with the big data table tag.
        /// </summary>
        static void onFormatAsBigDataTable(Worksheet worksheet, object parameter)
        {
            var s = (TableStyle)parameter;

            Table oldTable = null;

            // More than one distinct table under the selection ends the command without changes.
            foreach (var table in worksheet.Selection.GetNonEmptyCells().Select(cell => cell.Table).Where(tt => tt != null).Distinct())
            {
                if (oldTable != null) return;
                oldTable = table;
            }

            if (oldTable != null)
            {
                if (!oldTable.IsLocal)
                {
                    oldTable.Style = s;
                    return;
                }
                else
                {
                    oldTable.Style = s;
                }
            }


            // An undo scope labelled with the table string is opened around the naming dialog.
            using (var scope = worksheet.Workbook.CreateUndoScope(StringTable.Table))
            {
                var w = new TableDefinedNameControl();
                var newName = new TableDefinedName(worksheet.Workbook);
                newName.Expression = new RangeReferenceExpression(worksheet.Selection.ToReference(),    worksheet);
                w.DataContext = newName;
                WindowServices.ShowDialogOkCancel(
                    w, UIStringTable.NewName, null,
                    _ =>
                    {
                        // The mapping from authorization choice to the five flags matches
                        // onMarketData case by case.
                        dynamic auth = w.TableAuthorizations.SelectedItem;

                        bool isReadWrite;
                        bool bigDataTable;
                        bool persisted;
                        bool canDelete;
                        bool refreshable;
                        if (auth.Content == UIStringTable.IsReadonlyTable)
                        {
                            isReadWrite = true;
                            bigDataTable = true;
                            persisted = false;
                            canDelete = false;
                            refreshable = false;
                        }
                        else if (auth.Content == UIStringTable.IsInsertOnlyTable)
                        {
                            isReadWrite = false;
                            bigDataTable = true;
                            persisted = true;
                            canDelete = false;
                            refreshable = false;
                        }
                        else if (auth.Content == UIStringTable.IsInsertUpdateDeleteTable)
                        {
                            isReadWrite = false;
                            bigDataTable = true;
                            persisted = true;
                            canDelete = true;
                            refreshable = true;
                        }
                        else if (auth.Content == UIStringTable.IsPrivateTable)
                        {
                            isReadWrite = false;
                            bigDataTable = false;
                            persisted = false;
                            canDelete = false;
                            refreshable = false;
                        }
                        else
                        {
                            isReadWrite = false;
                            bigDataTable = false;
                            persisted = false;
                            canDelete = false;
                            refreshable = false;
                        }

                        // An unavailable name shows a message box and adds nothing.
                        bool isNameAvail = BigDataTableStaticDAL.CheckNameAvailability(
                            w.NameTextBox.Text,
                            bigDataTable);                        

                        if (!isNameAvail)
                        {
                            MessageBox.Show("Name already exists on the server");
                        }
                        else
                        {
                            oldTable = worksheet.AddTable(worksheet.Selection, s, w.NameTextBox.Text,
                                    newName.Comment,
                                    bigDataTable, isReadWrite,
                                    canDelete, refreshable, persisted);
                            foreach (var c in oldTable.Range.GetColumns())
                                c.AutoFit();

                            // The notification tag is the only difference from onMarketData.
                            worksheet.Workbook.NotifyBigDataTableAdded(oldTable, "BIGDATATABLE");

                            worksheet.Workbook.TableDefinedNames.Add(newName);
                        }
                    },
                    _ => { }
                    );
            }
        }

        /// <summary>
        /// Creates a plain workbook table from the selection, or restyles the table it already
        /// covers. Unlike the server-backed variants, a single existing table, local or not, is
        /// restyled without opening any dialog, and no login or name availability check applies.
        /// </summary>
        static void onFormatAsStandardTable(Worksheet worksheet, object parameter)
        {
            var s = (TableStyle)parameter;            
            
            Table oldTable = null;
            
            // A selection touching two or more distinct tables returns here with nothing changed.
            foreach(var table in worksheet.Selection.GetNonEmptyCells().Select(cell => cell.Table).Where(tt => tt != null).Distinct())
            {
                if (oldTable != null) return;
                oldTable = table;
            }
            if (oldTable != null)
            {
                oldTable.Style = s;
            }
            else
            {
                using (var scope = worksheet.Workbook.CreateUndoScope(StringTable.Table))
                {
                    // Uses the plain defined-name dialog. On confirmation the table gets only a
                    // name and comment, its columns are auto-fitted, and the name goes to
                    // DefinedNames rather than TableDefinedNames.
                    var w = new NewDefinedNameControl();
                    var newName = new DefinedName(worksheet.Workbook);
                    newName.Expression = new RangeReferenceExpression(worksheet.Selection.ToReference(), worksheet);
                    w.DataContext = newName;
                    WindowServices.ShowDialog(
                        w, UIStringTable.NewName, null,
                        _ =>
                        {          
                            oldTable = worksheet.AddTable(worksheet.Selection, s, w.NameTextBox.Text, newName.Comment);
                            foreach (var c in oldTable.Range.GetColumns())
                                c.AutoFit();
                            worksheet.Workbook.DefinedNames.Add(newName);
                        },
                        o => false);
                }
            }
        }

        /// <summary>
        /// Replaces the workbook theme with the parameter, which must be a Theme.
        /// </summary>
        static void onSetTheme(object sender, ExecutedRoutedEventArgs args)
        {
            var worksheet = getWorksheet(sender);
            worksheet.Workbook.Theme = (Theme)args.Parameter;
            args.Handled = true;
        }

        /// <summary>
        /// Changes only the color scheme of the current theme and leaves its font scheme in place.
        /// </summary>
        static void onSetColorScheme(object sender, ExecutedRoutedEventArgs args)
        {
            var worksheet = getWorksheet(sender);
            worksheet.Workbook.Theme.ColorScheme = (ColorScheme)args.Parameter;
            args.Handled = true;
        }

        /// <summary>
        /// Changes only the font scheme of the current theme and leaves its color scheme in place.
        /// </summary>
        static void onSetFontScheme(object sender, ExecutedRoutedEventArgs args)
        {
            var worksheet = getWorksheet(sender);
            worksheet.Workbook.Theme.FontScheme = (FontScheme)args.Parameter;
            args.Handled = true;
        }
        
        /// <summary>
        /// Clears values, then removes the tables the selection contains, so clearing the contents
        /// of a whole table drops the table object too.
        /// </summary>
        static void onClearContents(Worksheet worksheet, object parameter)
        {
            worksheet.Selection.ClearContents();
            clearTables(worksheet);
        }

        static void onClearHyperlinks(Worksheet worksheet, object parameter)
        {
            worksheet.Selection.ClearHyperlinks();
        }

        static void onClearComments(Worksheet worksheet, object parameter)
        {
            worksheet.Selection.ClearComments();
        }

        /// <summary>
        /// Copies the tables into a new list first, so RemoveTable never changes the collection
        /// being filtered. Only tables whose range the selection Contains are removed; a table that
        /// is only partly covered is kept.
        /// </summary>
        static void clearTables(Worksheet worksheet)
        {
            var tables = new List<Table>(worksheet.Tables).FindAll(table => worksheet.Selection.Contains(table.Range));
            foreach (var table in tables)
            {
                worksheet.RemoveTable(table);
            }
        }

        /// <summary>
        /// Clears only formats; tables stay in place.
        /// </summary>
        static void onClearFormats(Worksheet worksheet, object parameter)
        {
            worksheet.Selection.ClearFormats();
        }

        /// <summary>
        /// Clears everything in the selection, then removes contained tables as onClearContents
        /// does. Clearing only hyperlinks, comments or formats leaves tables in place.
        /// </summary>
        static void onClearAll(Worksheet worksheet, object parameter)
        {
            worksheet.Selection.Clear();
            clearTables(worksheet);
        }

        /// <summary>
        /// A WPF Color is wrapped in RgbColor before it is stored. Any other parameter, such as an
        /// existing SpreadsheetColor, is stored as given.
        /// </summary>
        static void onSetForeground(object sender, Worksheet worksheet, object parameter)
        {
            if (parameter is System.Windows.Media.Color)
                parameter = new RgbColor((System.Windows.Media.Color)parameter);
            worksheet.Selection.SetCellValue(CellProperty.FontForeColor, parameter);
            SpreadsheetElement.ForgetHightlightForAndClipboardMonitor(sender);
        }
        
        /// <summary>
        /// A WPF Color is first wrapped in RgbColor. Any SpreadsheetColor then becomes a solid
        /// PatternFill built from it. A parameter that is not a SpreadsheetColor after that step,
        /// such as a ready-made fill, is stored unchanged.
        /// </summary>
        static void onSetBackground(object sender, Worksheet worksheet, object parameter)
        {
            if (parameter is System.Windows.Media.Color)
                parameter = new RgbColor((System.Windows.Media.Color)parameter);
            var color = parameter as SpreadsheetColor;
            if (color != null)
            {
                var fill = new PatternFill(color, null, PatternType.Solid);
                parameter = fill;
            }
            worksheet.Selection.SetCellValue(CellProperty.BackgroundFill, parameter);
            SpreadsheetElement.ForgetHightlightForAndClipboardMonitor(sender);
        }
    }
}
