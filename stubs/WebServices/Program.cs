// Starts the stand-ins of the program's web services on this machine, at the addresses the
// program's settings default to (or the ones given as arguments): the FormulasService, the licence
// service and the DataServer; and the RRG calculation service and the chat server at theirs. Runs
// until Enter is pressed or the process is stopped.
using System;
using System.Threading;

namespace WebServices
{
    public static class Program
    {
        public const string FormulasUrl = "http://127.0.0.1:8089/Service.asmx";
        public const string LicenseUrl = "http://127.0.0.1:8090/platform/Service.asmx";
        public const string DataServerAddress = "net.tcp://127.0.0.1:8091/DataServer";

        public static void Main(string[] args)
        {
            using (FormulasService.Start(args.Length > 0 ? args[0] : FormulasUrl))
            using (LicenseService.Start(args.Length > 1 ? args[1] : LicenseUrl))
            using (JalvanexServer.Start())
            using (ChatServer.Start())
            {
                var dataServer = DataServer.Start(args.Length > 2 ? args[2] : DataServerAddress);
                Console.WriteLine("FormulasService, licence service, DataServer, RRG service and chat server stand-ins are running (data in " + FormulasService.Folder + ").");
                if (Console.IsInputRedirected) Thread.Sleep(Timeout.Infinite);
                Console.ReadLine();
                dataServer.Close();
            }
        }
    }
}
