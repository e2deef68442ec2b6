/*
 * Attached to an operation, it installs itself as that operation's formatter on the service and
 * client sides. It keeps the replaced formatter in a field and forwards each call to it, changing
 * only replies. The Apply methods must run before any formatter call, since both fields start
 * null.
 */
using System;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.Threading.Tasks;
namespace Torvilix.RND.WCF.Asynchronous.Services
{
    // Mono's WCF has no task-based operations: it would send the Task itself as the reply. This
    // behavior sends the Task's string result instead and gives the client a finished Task.
    public class TaskOperationAttribute : Attribute, IOperationBehavior, IDispatchMessageFormatter, IClientMessageFormatter
    {
        IDispatchMessageFormatter dispatchFormatter;
        IClientMessageFormatter clientFormatter;

        public void AddBindingParameters(OperationDescription operation, BindingParameterCollection parameters) { }

        public void Validate(OperationDescription operation) { }

        public void ApplyDispatchBehavior(OperationDescription operation, DispatchOperation dispatch)
        {
            // Messages[1] is the reply description; typing it as string lets the kept formatter
            // serialize the unwrapped result.
            operation.Messages[1].Body.ReturnValue.Type = typeof(string);
            dispatchFormatter = dispatch.Formatter;
            dispatch.Formatter = this;
        }

        public void ApplyClientBehavior(OperationDescription operation, ClientOperation client)
        {
            operation.Messages[1].Body.ReturnValue.Type = typeof(string);
            clientFormatter = client.Formatter;
            client.Formatter = this;
        }

        public void DeserializeRequest(Message message, object[] parameters) => dispatchFormatter.DeserializeRequest(message, parameters);

        /// <summary>
        /// Reading Result blocks the dispatch thread until the operation's task completes.
        /// </summary>
        public Message SerializeReply(MessageVersion version, object[] parameters, object result) => dispatchFormatter.SerializeReply(version, parameters, ((Task<string>)result).Result);

        public Message SerializeRequest(MessageVersion version, object[] parameters) => clientFormatter.SerializeRequest(version, parameters);

        /// <summary>
        /// The returned task is already completed, so client awaits finish at once.
        /// </summary>
        public object DeserializeReply(Message message, object[] parameters) => Task.FromResult((string)clientFormatter.DeserializeReply(message, parameters));
    }
}
