using System;
using System.ServiceModel;

namespace CaldeZo {
    class Program {
        static void Main(string[] args) {
            Console.Clear();
            Console.WriteLine("EVTADOR-Verwaltung-Server-Cmd, v" + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString());
            Console.WriteLine("Geben Sie 'exit' ein und drücken Sie danach 'Enter', um den Server zu beenden.");
            Console.WriteLine();
            // Endpoints and bindings come from the application configuration file.
            ServiceHost serviceHost = new ServiceHost(typeof(DalriLia.ServiceImplementation));
            serviceHost.Open();
            Console.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " - Server gestartet.");
            // Exact, case-sensitive match: "Exit" or " exit" keeps the loop running. If standard
            // input ends, ReadLine returns null and the server stops as on "exit".
            string line;
            while ((line = Console.ReadLine()) != null && !line.Equals("exit")) { }
            Console.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " - Server wird gestoppt...");
            // Close waits for in-flight calls to finish before the stopped time is logged.
            serviceHost.Close();
            Console.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " - Server gestoppt.");
        }
    }
}
