/*
 * Hosts JobPerformer as a WCF service until Enter is pressed.
 */
using System;
using System.ServiceModel;

namespace Worker
{
    class Program
    {
        static void Main()
        {
            ServiceHost host = new ServiceHost(typeof(JobPerformer));
            host.Open();
            Console.WriteLine("Worker is listening; press Enter to stop.");
            // Blocking here keeps the process, and so the open host, alive.
            Console.ReadLine();
            host.Close();
        }
    }
}
