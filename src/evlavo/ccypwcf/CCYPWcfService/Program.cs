/*
 * Hosts GetFirstMenu at the address in the first argument, or localhost port 8080 without one,
 * then blocks forever so the listener stays up.
 */
using System;
using System.ServiceModel.Web;
using System.Threading;

namespace CCYPWcfService
{
    public class Program
    {
        public static void Main(string[] args)
        {
            var host = new WebServiceHost(typeof(GetFirstMenu), new Uri(args.Length > 0 ? args[0] : "http://localhost:8080/"));
            host.Open();
            Console.WriteLine("Listening on " + host.BaseAddresses[0]);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
