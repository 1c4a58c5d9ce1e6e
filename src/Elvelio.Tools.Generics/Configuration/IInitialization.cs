/*
 * A contract for asynchronous startup work, exposed as one awaitable Initialize call.
 */
namespace Elvelio.Tools.Generics.Configuration;

public interface IInitialization
{
    public Task Initialize();
}
