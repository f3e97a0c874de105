// Starts the stand-in update server: UpdateServer.exe [prefix], by default http://localhost:8731/.
namespace UpdateServer
{
    using System;
    using System.Threading;

    public static class Program
    {
        public static void Main(string[] args)
        {
            var prefix = args.Length > 0 ? args[0] : "http://localhost:8731/";
            using (var server = new StubServer(prefix, AppDomain.CurrentDomain.BaseDirectory))
            {
                server.Start();
                Console.WriteLine("Stand-in update server listening on " + prefix);
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
