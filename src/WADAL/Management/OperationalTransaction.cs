/*
 * Inserts one audit row per Add call into OperationalTransaction, opening a fresh connection each
 * time and binding each model property as a named parameter.
 */
using System.Configuration;
using Npgsql;

namespace QuasaLia.WADAL.Management
{
    /// <summary>
    /// Writes audit records to table OperationalTransaction.
    /// </summary>
    public class OperationalTransaction
    {
        /// <summary>
        /// Read when an instance is constructed, so a missing "QuasaLia" entry makes construction
        /// fail rather than Add.
        /// </summary>
        string connectionString = ConfigurationManager.ConnectionStrings["QuasaLia"].ConnectionString;

        /// <summary>
        /// Inserts one audit record. The connection enlists in the caller's ambient transaction.
        /// </summary>
        public void Add(QuasaLia.WAModel.Management.OperationalTransaction model)
        {
            using (NpgsqlConnection conn = new NpgsqlConnection(connectionString))
            using (NpgsqlCommand cmd = new NpgsqlCommand("insert into OperationalTransaction (LoginName, OperationType, OperationDescription, OperationResult, CreatedBy, CreateTime) values (@LoginName, @OperationType, @OperationDescription, @OperationResult, @CreatedBy, @CreateTime)", conn))
            {
                // The names omit the '@' sign; Npgsql still binds each one to the matching @
                // placeholder in the statement.
                cmd.Parameters.AddWithValue("LoginName", model.LoginName);
                cmd.Parameters.AddWithValue("OperationType", model.OperationType);
                cmd.Parameters.AddWithValue("OperationDescription", model.OperationDescription);
                cmd.Parameters.AddWithValue("OperationResult", model.OperationResult);
                cmd.Parameters.AddWithValue("CreatedBy", model.CreatedBy);
                cmd.Parameters.AddWithValue("CreateTime", model.CreateTime);
                // Opening comes after the parameters are bound, so the connection is held only for
                // the one statement.
                conn.Open();
                // The affected-row count is discarded; a database error propagates, letting the
                // caller's transaction roll back its other writes, as the failed-audit test
                // checks.
                cmd.ExecuteNonQuery();
            }
        }
    }
}
