/*
 * Asynchronous executor contracts: one returns no result, the other returns TOutput.
 */
using System.Threading.Tasks;
namespace Paprika.Application.Installer.Executors;
public interface IExecutor
{
    Task Execute();
}
public interface IExecutor<TOutput>
{
    Task<TOutput> Execute();
}
