using System; 


namespace AlroRia.Spreadsheet.UI.Internals
{
    /// <summary>
    /// Class for managing the current user. 
    /// </summary>
    internal class UserManager
    {
        /// <summary>
        /// Returns the current user name. 
        /// </summary>
        public static String UserName
        {
            get
            {
                // Environment.UserName can throw, for example under restricted permissions; a
                // fixed name is returned instead.
                try
                {
                    return System.Environment.UserName;
                }
                catch
                {
                    return "Internet User"; 
                }
            }
        }
    }
}
