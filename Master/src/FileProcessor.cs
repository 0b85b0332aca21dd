/*
 * Records a file in the FileMaster table as in progress, reads it line by line and passes each
 * line's message and count to a JobDistributer, which saves them asynchronously. Once reading
 * ends, it checks every second until no calls remain outstanding. It then stores Error or Success
 * depending on whether any call failed. A failure while reading or parsing marks the file as Error
 * and rethrows.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Threading;

namespace Master
{
    public class FileProcessor
    {
        string connectionString = "Data Source=localhost;Initial Catalog=WCFService;Integrated Security=SSPI;";
        int fileId;

        JobDistributer jobDistributer = new JobDistributer();
        public void ParseFile(string fileName)
        {
            fileId = InsertFileInfo(fileName);
            string line;
            string message = string.Empty;
            int count = 0;
            try
            {
                using (StreamReader file = new StreamReader(fileName))
                {
                    while ((line = file.ReadLine()) != null)
                    {
                        // Text before the first comma is the message and text after it is the
                        // count, so "hello,3" gives "hello" and 3. A line without a comma, or with
                        // a non-numeric count, throws into the catch below.
                        message = line.Split(',')[0];
                        count = int.Parse(line.Split(',')[1]);
                        jobDistributer.RequestExecution(fileId, message, count);

                    }
                }
            }
            catch (Exception)
            {
                UpdateFileStatus(fileId, Status.Error);
                throw;
            }
            while (true)
            {
                Thread.Sleep(1000);
                if (jobDistributer.ThreadCount == 0)
                    break;
            }
            if (jobDistributer.HasErrorOccured != 0)
                UpdateFileStatus(fileId,Status.Error);
            else
                UpdateFileStatus(fileId,Status.Success);
        }

        public int InsertFileInfo(string fileName)
        {
            // Select @@Identity returns the FileId generated by this insert, which ExecuteScalar
            // reads back as the first column.
            string sqlQuery = string.Format("Insert Into FileMaster(FileName,Status) Values(@fileName,{0}); Select @@Identity;", (int)Status.InProgress);
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                SqlCommand command = new SqlCommand(sqlQuery, connection);
                command.Parameters.AddWithValue("@fileName", fileName ?? string.Empty);
                connection.Open();
                return int.Parse(command.ExecuteScalar().ToString());
            }
        }

        public void UpdateFileStatus(int fileId, Status status)
        {
            string sqlQuery = string.Format("Update FileMaster  Set Status = {0} Where FileId = {1}", (int)status, fileId);
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                SqlCommand command = new SqlCommand(sqlQuery, connection);
                connection.Open();
                command.ExecuteNonQuery();
            }
        }
    }
}
