/*
 * Binds three filter commands to a UI element and handles them by changing the AutoFilter of the
 * element's worksheet. Apply toggles: with no filter it builds one from the current selection,
 * otherwise it clears and removes the existing one.
 */
using AlroRia.Spreadsheet;
using System.Windows.Input;
using System.Windows;

namespace AlroRia.Spreadsheet.UI
{
  internal static class GridFiltering
  {
    /// <summary>
    /// One binding per command, so these handlers run when the commands are executed on g or bubble
    /// up to it.
    /// </summary>
    internal static void EnableCommands(UIElement g)
    {
      g.CommandBindings.Add(new CommandBinding(SpreadsheetCommands.ApplyFilter, OnApplyFilter, WorksheetHelper.OnAlways));
      g.CommandBindings.Add(new CommandBinding(SpreadsheetCommands.ClearFilter, OnClearFilter, WorksheetHelper.OnAlways));
      // Reapply runs the filter's conditions again over the rows as they now stand.
      g.CommandBindings.Add(new CommandBinding(SpreadsheetCommands.ReApplyFilter, OnReApplyFilter, WorksheetHelper.OnAlways));
    }

    private static void OnApplyFilter(object sender, ExecutedRoutedEventArgs args)
    {
      Worksheet w = GetWorksheet(sender);
      args.Handled = true;
      if (w.AutoFilter != null)
      {
        w.AutoFilter.Clear();
        w.AutoFilter = null;
      }
      else
        w.AutoFilter = new AutoFilter(w.Selection);
    }

    private static void OnClearFilter(object sender, ExecutedRoutedEventArgs args)
    {
      Worksheet w = GetWorksheet(sender);
      if (w.AutoFilter != null)
        w.AutoFilter.Clear();
      // Assigned unconditionally; with no filter the end state is the same.
      w.AutoFilter = null;
      args.Handled = true;
    }

    private static void OnReApplyFilter(object sender, ExecutedRoutedEventArgs args)
    {
      Worksheet w = GetWorksheet(sender);
      // With no filter, reapply does nothing but still marks the command handled.
      if (w.AutoFilter != null)
        w.AutoFilter.Apply();
      args.Handled = true;
    }

    static Worksheet GetWorksheet(object sender)
    {
      return WorksheetHelper.GetWorksheet(sender);
    }
  }
}
