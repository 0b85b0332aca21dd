/*
 * Exposes one WCF operation that inserts the same message row for a file id into a SQL Server
 * Messages table a given number of times, reporting success as a boolean and turning any exception
 * into false.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.ServiceModel;

namespace Worker
{
    [ServiceContract]
    public interface IJobPerformer
    {
        [OperationContract]
        bool SaveEntries(int fileId, string message,int count);
    }

    public class JobPerformer : IJobPerformer
    {
        private string connectionString = "Data Source=localhost;Initial Catalog=WCFService;Integrated Security=SSPI;";


        public bool SaveEntries(int fileId, string message, int count)
        {
            try
            {
                string query = "Insert Into Messages(Message,fileId) Values (@message,@fileId)";
                using (SqlConnection dbconnection = new SqlConnection(connectionString))
                {
                    SqlCommand command = new SqlCommand(query, dbconnection);
                    command.Parameters.AddWithValue("@message", message ?? string.Empty);
                    command.Parameters.AddWithValue("@fileId", fileId);

                    // The one command and its parameters are reused, so count identical rows are
                    // written; a count of zero or less inserts nothing and returns true.
                    for (int i = 0; i < count; i++)
                    {
                        // Opening inside the loop means a non-positive count never opens a
                        // connection.
                        if (dbconnection.State == ConnectionState.Closed)
                            dbconnection.Open();

                        int result = command.ExecuteNonQuery();

                        // Rows inserted before this point stay, as no transaction wraps the loop.
                        if (result == 0) // If result is greater than 0 meaning something is affected.
                            return false;
                    }
                }
            }
            catch (Exception)
            {
                // Connection or SQL failures are reported only as false; the exception details are
                // dropped.
                return false;
            }
            return true;
        }
    }
}
