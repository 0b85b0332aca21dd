/*
 * Hosts the Master service under WCF in a console process, closing the host once Enter is pressed.
 */
using System;
using System.ServiceModel;

namespace Master
{
    class Program
    {
        static void Main()
        {
            ServiceHost host = new ServiceHost(typeof(Master));
            host.Open();
            Console.WriteLine("Master is listening; press Enter to stop.");
            Console.ReadLine();
            host.Close();
        }
    }
}
