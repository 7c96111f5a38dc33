using System.Configuration;
using Npgsql;

namespace QuasaLia.WADAL.Management
{
    /// <summary>
    /// Reads and writes the home page text blocks in table PageMaintenance.
    /// </summary>
    public class PageMaintenance
    {
        string connectionString = ConfigurationManager.ConnectionStrings["QuasaLia"].ConnectionString;

        /// <summary>
        /// Returns the block stored under the given location name, or null when there is none.
        /// </summary>
        public QuasaLia.WAModel.Management.PageMaintenance GetModel(string locationName)
        {
            using (NpgsqlConnection conn = new NpgsqlConnection(connectionString))
            using (NpgsqlCommand cmd = new NpgsqlCommand("select Content, LastUpdatedBy, LastUpdatedTime from PageMaintenance where LocationName = @LocationName", conn))
            {
                cmd.Parameters.AddWithValue("LocationName", locationName);
                conn.Open();
                using (NpgsqlDataReader reader = cmd.ExecuteReader())
                {
                    if (!reader.Read())
                        return null;
                    QuasaLia.WAModel.Management.PageMaintenance model = new QuasaLia.WAModel.Management.PageMaintenance();
                    model.LocationName = locationName;
                    model.Content = reader.GetString(0);
                    model.LastUpdatedBy = reader.GetString(1);
                    model.LastUpdatedTime = reader.GetDateTime(2);
                    return model;
                }
            }
        }

        /// <summary>
        /// Writes the content and its editor to the row of the model's location name. The connection
        /// enlists in the caller's ambient transaction.
        /// </summary>
        public void Update(QuasaLia.WAModel.Management.PageMaintenance model)
        {
            using (NpgsqlConnection conn = new NpgsqlConnection(connectionString))
            using (NpgsqlCommand cmd = new NpgsqlCommand("update PageMaintenance set Content = @Content, LastUpdatedBy = @LastUpdatedBy, LastUpdatedTime = @LastUpdatedTime where LocationName = @LocationName", conn))
            {
                cmd.Parameters.AddWithValue("Content", model.Content);
                cmd.Parameters.AddWithValue("LastUpdatedBy", model.LastUpdatedBy);
                cmd.Parameters.AddWithValue("LastUpdatedTime", model.LastUpdatedTime);
                cmd.Parameters.AddWithValue("LocationName", model.LocationName);
                conn.Open();
                cmd.ExecuteNonQuery();
            }
        }
    }
}
