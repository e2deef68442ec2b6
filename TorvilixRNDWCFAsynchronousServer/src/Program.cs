/*
 * Hosts MessageService in a WCF ServiceHost, prints the address of each endpoint in its
 * description, opens it, then waits for console input.
 */
using Torvilix.RND.WCF.Asynchronous.ServiceImplementation;
using System;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Description;

namespace Torvilix.RND.WCF.Asynchronous.Server
{
    class Program
    {
        static void Main(string[] args)
        {
            ServiceHost serviceHost = new ServiceHost(typeof(MessageService));
            Console.WriteLine("Available Endpoints :\n");
            serviceHost.Description.Endpoints.ToList().ForEach((endpoint) => Console.WriteLine(endpoint.Address.ToString()));
            serviceHost.Open();

            // Blocks the main thread so the opened host keeps serving; once Enter is pressed, Main
            // returns and the process ends.
            Console.ReadLine();
        }
    }
}
