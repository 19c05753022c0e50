using Npgsql;

namespace LORDELIX
{
    /// <summary>Hands the data classes the program's one open connection (LibraryApp.ClsConnection, from the settings).</summary>
    public class Adapters : Functions
    {
        public Adapters()
        {
            Conn = LibraryApp.ClsConnection.conn;
        }

        /// <summary>The database server's clock.</summary>
        public object getDateSYS()
        {
            return getOneValue("SELECT LOCALTIMESTAMP");
        }
    }
}
