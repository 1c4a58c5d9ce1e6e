namespace Elvelio.Tools.Generics.Patterns.Building;

/// <summary>
/// This class is used to convert an async provider into an async factory by providing the parameter.
/// </summary>
/// <param name="asyncProvider">The provider that creates the return value</param>
/// <param name="parameter">The parameter at creation time</param>
/// <typeparam name="TResultType">The type of the return value</typeparam>
/// <typeparam name="TParameterType">The type of the parameter type</typeparam>
public class AsyncFactoryFromAsyncProvider<TResultType, TParameterType>(
    IAsyncProvider<TResultType, TParameterType> asyncProvider, TParameterType parameter) : IAsyncFactory<TResultType>
{
    /// <summary>
    /// The parameter is fixed at construction, so every Build passes the same value to the
    /// provider.
    /// </summary>
    public async Task<TResultType> Build() => await asyncProvider.Get(parameter);
}

/// <summary>
/// Each Build forwards to the provider's Get, so nothing is cached here.
/// </summary>
public class AsyncFactoryFromAsyncProvider<TResultType>(IAsyncProvider<TResultType> asyncProvider) : IAsyncFactory<TResultType>
{
    public async Task<TResultType> Build() => await asyncProvider.Get();
}
