/*
 * Starts one asynchronous SaveEntries call per job and tracks the calls with two counters that
 * completion callbacks update through Interlocked: threadCount for calls still outstanding and
 * hasErrorOccured for failures.
 */
using System.Threading;
using Master.ServiceReference;

namespace Master
{
    public class JobDistributer
    {
        int threadCount = 0;
        int hasErrorOccured = 0;
        int statusNoError = 0;
        public int ThreadCount
        {
            get { return threadCount; }
        }
        public int HasErrorOccured
        {
            get { return hasErrorOccured; }
        }
        void jobPerformerClient_SaveEntriesCompleted(object sender, SaveEntriesCompletedEventArgs e)
        {
            // Once a failure is recorded, later results are not inspected. The counter stays
            // nonzero, which FileProcessor reads as Error.
            if (hasErrorOccured == statusNoError)
            {
                bool isSuccessful = e.Error == null && e.Result;
                if (!isSuccessful)
                    Interlocked.Increment(ref hasErrorOccured);
            }
            Interlocked.Decrement(ref threadCount);
        }

        public void RequestExecution(int fileId, string message, int count)
        {
            // Incremented before the call starts, so the count cannot reach zero before this
            // call's own callback decrements it.
            Interlocked.Increment(ref threadCount);
            // One client a call: Mono's proxy cannot carry two outstanding calls on one channel.
            JobPerformerClient jobPerformerClient = new JobPerformerClient();
            jobPerformerClient.SaveEntriesCompleted += new System.EventHandler<SaveEntriesCompletedEventArgs>(jobPerformerClient_SaveEntriesCompleted);
            jobPerformerClient.SaveEntriesAsync(fileId, message, count);
        }
    }
}
