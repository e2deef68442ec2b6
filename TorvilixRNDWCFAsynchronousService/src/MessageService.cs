/*
 * Answers IMessage calls asynchronously: a worker task blocks for ten seconds, then returns the
 * message behind a fixed prefix.
 */
using Torvilix.RND.WCF.Asynchronous.Services;
using System;
using System.Linq;
using System.Threading.Tasks;
namespace Torvilix.RND.WCF.Asynchronous.ServiceImplementation
{
    public class MessageService : IMessage
    {
        /// <summary>
        /// Explicit implementation, so callers reach it only through an IMessage reference.
        /// </summary>
        async Task<string> IMessage.GetMessages(string msg)
        {
            return await Task.Factory.StartNew(() =>
            {
                System.Threading.Thread.Sleep(10000);
                return "Return from Server : " + msg;
            }).ConfigureAwait(false);
        }
    }
}
