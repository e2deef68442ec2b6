/*
 * Calls GetMessages through Proxy on a pool thread and prints the reply, or the innermost fault
 * message, from a continuation. Main blocks on ReadLine so the process outlives the async void
 * method.
 */
using Torvilix.RND.WCF.Asynchronous.Client;
using System;
using System.Threading.Tasks;
namespace Torvilix.RND.WCF.Asynchronous.Client
{
    class Program
    {
        static void Main(string[] args)
        {
            GetResult();
            Console.ReadLine();
        }

        static async void GetResult()
        {
            Proxy proxy = new Proxy("BasicHttpBinding_IMessage");
            // StartNew returns a task whose result is GetMessages' Task<string>, so awaiting it
            // yields that inner task, not the string.
            Task<string> str = await Task.Factory.StartNew<Task<string>>(() => { return proxy.GetMessages("Hello"); });
            str.ContinueWith((x) => {
                if (x.IsFaulted)
                {
                    // x.Exception is an AggregateException; GetBaseException unwraps nested
                    // exceptions down to the root cause.
                    Console.WriteLine(x.Exception.InnerException.GetBaseException().Message);
                    proxy.Abort();
                }
                else
                {
                    Console.WriteLine(str.Result);
                    proxy.Close();
                }
            });

            Console.WriteLine("Waiting for the result");
        }        
    }
}
