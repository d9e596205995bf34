using System;

namespace AlroRia.Spreadsheet.UI
{
    /// <summary>
    /// The protect and unprotect dialogs of a workbook: Protection holds the options chosen, and
    /// Password the password typed.
    /// </summary>
    public class WorkbookProtectionViewModel
    {
        private readonly Workbook _workbook;

        public WorkbookProtectionViewModel(Workbook workbook)
        {
            _workbook = workbook;
            Protection = new WorkbookProtection();
        }

        public WorkbookProtection Protection { get; private set; }

        public string Password { get; set; }

        /// <summary>
        /// True when the password typed hashes to the hash of the workbook's protection.
        /// </summary>
        public bool CanUnprotect
        {
            get { return string.Equals(HashPassword(Password), _workbook.Protection.PasswordHash, StringComparison.OrdinalIgnoreCase); }
        }

        public void Protect()
        {
            Protection.PasswordHash = HashPassword(Password);
            _workbook.Protection = Protection;
        }

        public void Unprotect()
        {
            _workbook.Protection = null;
        }

        /// <summary>
        /// The 16-bit password verifier of the Office file formats, in four hexadecimal digits:
        /// the low bytes of the characters, from the last one on, each xored into the 15-bit
        /// rotated value, then the length and 0xCE4B. Null for no password.
        /// </summary>
        internal static string HashPassword(string password)
        {
            if (string.IsNullOrEmpty(password))
                return null;
            int hash = 0;
            for (int i = password.Length - 1; i >= 0; i--)
                hash = rotate(hash) ^ (password[i] & 0xFF);
            hash = rotate(hash) ^ password.Length ^ 0xCE4B;
            return hash.ToString("X4");
        }

        private static int rotate(int value)
        {
            return ((value >> 14) & 1) | ((value << 1) & 0x7FFF);
        }
    }
}
