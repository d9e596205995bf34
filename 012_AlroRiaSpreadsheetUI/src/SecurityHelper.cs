using System;

namespace AlroRia.Spreadsheet.UI
{
    internal static class SecurityHelper
    {
        /// <summary>
        /// False when the application runs in a partially trusted domain (a browser-hosted one).
        /// </summary>
        public static bool IsFullTrust
        {
            get { return AppDomain.CurrentDomain.IsFullyTrusted; }
        }
    }
}
