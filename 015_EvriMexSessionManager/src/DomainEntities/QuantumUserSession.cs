using System;

namespace EvriMexs.DomainEntities
{
    /// <summary>
    /// The local login state of the program's one user, set by StaticAuthenticationDAL.
    /// </summary>
    public static class QuantumUserSession
    {
        #region Properties
        public static bool IsLogged { get; set; }
        public static DateTime LogoffDate { get; set; }
        #endregion
    }
}
