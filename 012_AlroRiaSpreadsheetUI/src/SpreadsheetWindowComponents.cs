/*
 * Exposes the resource keys for the spreadsheet window's application menu, quick access toolbar,
 * status bar and context menus; each read builds a new SpreadsheetUIResourceKey for one
 * SpreadsheetUIResourceId. Context menus come in pairs, a plain key and a Default key, for
 * worksheet cells, columns, rows and sheet tabs. The two obsolete properties build keys with the
 * same ids as WorksheetCellsContextMenuKey and DefaultWorksheetCellsContextMenuKey, so old and new
 * names reach the same resources.
 */
using System;
using System.Windows;
using AlroRia.UI;

namespace AlroRia.Spreadsheet.UI
{
    public static class SpreadsheetWindowComponents
    {
        #region SpreadsheetUIResourceKeys

        public static ResourceKey ApplicationMenuKey
        {
            // Every read returns a new key object, so a lookup depends on how
            // SpreadsheetUIResourceKey compares keys, not on reference identity.
            get { return new SpreadsheetUIResourceKey(SpreadsheetUIResourceId.ApplicationMenu); }
        }

        public static ResourceKey QuickAccessToolbarKey
        {
            get { return new SpreadsheetUIResourceKey(SpreadsheetUIResourceId.QuickAccessToolbar); }
        }

        public static ResourceKey StatusBarKey
        {
            get { return new SpreadsheetUIResourceKey(SpreadsheetUIResourceId.StatusBar); }
        }

        [Obsolete("Use WorksheetCellsContextMenuKey instead")]
        public static ResourceKey WorksheetContextMenuKey
        {
            // Uses the same id as WorksheetCellsContextMenuKey.
            get { return new SpreadsheetUIResourceKey(SpreadsheetUIResourceId.WorksheetCellsContextMenu); }
        }

        public static ResourceKey WorksheetCellsContextMenuKey
        {
            get { return new SpreadsheetUIResourceKey(SpreadsheetUIResourceId.WorksheetCellsContextMenu); }
        }

        [Obsolete("Use DefaultWorksheetCellsContextMenuKey instead")]
        public static ResourceKey DefaultWorksheetContextMenuKey
        {
            get { return new SpreadsheetUIResourceKey(SpreadsheetUIResourceId.DefaultWorksheetCellsContextMenu); }
        }

        public static ResourceKey DefaultWorksheetCellsContextMenuKey
        {
            get { return new SpreadsheetUIResourceKey(SpreadsheetUIResourceId.DefaultWorksheetCellsContextMenu); }
        }

        public static ResourceKey WorksheetColumnsContextMenuKey
        {
            get { return new SpreadsheetUIResourceKey(SpreadsheetUIResourceId.WorksheetColumnsContextMenu); }
        }

        public static ResourceKey WorksheetRowsContextMenuKey
        {
            get { return new SpreadsheetUIResourceKey(SpreadsheetUIResourceId.WorksheetRowsContextMenu); }
        }

        public static ResourceKey DefaultWorksheetColumnsContextMenuKey
        {
            get { return new SpreadsheetUIResourceKey(SpreadsheetUIResourceId.DefaultWorksheetColumnsContextMenu); }
        }

        public static ResourceKey DefaultWorksheetRowsContextMenuKey
        {
            get { return new SpreadsheetUIResourceKey(SpreadsheetUIResourceId.DefaultWorksheetRowsContextMenu); }
        }

        public static ResourceKey SheetTabsContextMenuKey
        {
            get { return new SpreadsheetUIResourceKey(SpreadsheetUIResourceId.SheetTabsContextMenu); }
        }

        public static ResourceKey DefaultSheetTabsContextMenuKey
        {
            get { return new SpreadsheetUIResourceKey(SpreadsheetUIResourceId.DefaultSheetTabsContextMenu); }
        }

        #endregion
    }
}
