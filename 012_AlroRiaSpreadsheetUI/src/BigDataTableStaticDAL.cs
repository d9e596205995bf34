using EvriMex.SessionManager;

namespace GenericGridControl.Model
{
    /// <summary>
    /// The table store of the server, through one BigDataTableDAL opened at first use.
    /// </summary>
    public static class BigDataTableStaticDAL
    {
        private static BigDataTableDAL _dal;

        /// <summary>
        /// True when the server holds no table of that name with the same public flag (the two
        /// make a stored table's id).
        /// </summary>
        public static bool CheckNameAvailability(string name, bool isPublic)
        {
            if (_dal == null)
                _dal = new BigDataTableDAL();
            var stored = _dal.GetTableDocument(name);
            return stored == null || stored.CurrentTable.IsPublic != isPublic;
        }
    }
}
