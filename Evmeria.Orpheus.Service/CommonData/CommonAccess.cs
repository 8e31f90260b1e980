using Microsoft.Data.SqlClient;
using System.Configuration;
using System.Data;

namespace Evmeria.Orpheus.Service.CommonData
{
    /// <summary>
    /// Reads the service's own data from the database of the DBConnection app setting.
    /// </summary>
    public class CommonAccess
    {
        /// <summary>
        /// Reads the Name and Value rows of a source's configuration; the connection closes with the reader.
        /// </summary>
        /// <param name="sourceID"></param>
        /// <returns></returns>
        public SqlDataReader GetSourceConfiguration(int sourceID)
        {
            SqlConnection conn = new SqlConnection(ConfigurationManager.AppSettings["DBConnection"]);
            SqlCommand command = new SqlCommand("SELECT Name, Value FROM SourceConfiguration WHERE SourceID = @SourceID", conn);
            command.Parameters.Add("@SourceID", SqlDbType.Int).Value = sourceID;

            conn.Open();
            return command.ExecuteReader(CommandBehavior.CloseConnection);
        }
    }
}
