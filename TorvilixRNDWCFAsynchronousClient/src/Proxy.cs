using Torvilix.RND.WCF.Asynchronous.Services;
using System;
using System.ServiceModel;
using System.Threading.Tasks;
namespace Torvilix.RND.WCF.Asynchronous.Client
{
    public class Proxy: ClientBase<IMessage>,IMessage
    {
        public Proxy()
        {
        }

        /// <summary>
        /// The name must match a client endpoint in the application configuration file.
        /// </summary>
        public Proxy(string endpointConfigurationName):base(endpointConfigurationName)
        {
        }

        public Task<string> GetMessages(string msg)
        {
            // Channel is opened on first use.
            // On Mono the call ends here; a fault goes into the task, as in a task-based call.
            try
            {
                return Channel.GetMessages(msg);
            }
            catch (Exception e)
            {
                return Task.FromException<string>(e);
            }
        }        
    }
}
