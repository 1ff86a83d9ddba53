// Stand-in for the licence server (see RefusingServer.cs): runs it until the process is ended.
using System;
using System.Threading;

namespace LicenseServer
{
    static class Program
    {
        /// <summary>Takes the port to listen on (none: a free one) and prints the client's setting.</summary>
        static void Main(string[] args)
        {
            RefusingServer server = new RefusingServer(args.Length > 0 ? int.Parse(args[0]) : 0);
            Console.WriteLine("VELTALIA_ACTIVATION_URL=" + server.Url);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
