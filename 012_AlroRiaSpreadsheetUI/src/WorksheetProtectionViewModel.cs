using System;

namespace AlroRia.Spreadsheet.UI
{
    /// <summary>
    /// The protect and unprotect dialogs of a worksheet: Protection holds what users may still
    /// do, and Password the password typed.
    /// </summary>
    public class WorksheetProtectionViewModel
    {
        private readonly Worksheet _worksheet;

        public WorksheetProtectionViewModel(Worksheet worksheet)
        {
            _worksheet = worksheet;
            Protection = new SheetProtection();
        }

        public SheetProtection Protection { get; private set; }

        public string Password { get; set; }

        public bool CanUnprotect
        {
            get { return string.Equals(WorkbookProtectionViewModel.HashPassword(Password), _worksheet.Protection.PasswordHash, StringComparison.OrdinalIgnoreCase); }
        }

        public void Protect()
        {
            Protection.PasswordHash = WorkbookProtectionViewModel.HashPassword(Password);
            _worksheet.Protection = Protection;
        }

        public void Unprotect()
        {
            _worksheet.Protection = null;
        }
    }
}
