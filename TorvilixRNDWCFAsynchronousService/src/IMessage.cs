/*
 * Service contract with one operation returning a task of string, handled by
 * TaskOperationAttribute.
 */
using System.ServiceModel;
using System.Threading.Tasks;
namespace Torvilix.RND.WCF.Asynchronous.Services
{
    [ServiceContract]
    public interface IMessage
    {
        [OperationContract, TaskOperation]
        Task<string> GetMessages(string msg);
    }
}
