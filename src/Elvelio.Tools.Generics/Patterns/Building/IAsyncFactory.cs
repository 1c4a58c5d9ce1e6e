/*
 * Declares asynchronous building contracts: a factory with Build, and providers whose Get takes
 * either no argument or one contravariant parameter.
 */
namespace Elvelio.Tools.Generics.Patterns.Building;

public interface IAsyncFactory<TResultType>
{
    Task<TResultType> Build();
}

public interface IAsyncProvider<TResultType>
{
    Task<TResultType> Get();
}

public interface IAsyncProvider<TResultType, in TParameterType>
{
    Task<TResultType> Get(TParameterType parameter);
}
