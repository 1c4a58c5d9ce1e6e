/*
 * Declares synchronous creation contracts: factories build values and providers get them, each
 * with or without a parameter.
 */
namespace Elvelio.Tools.Generics.Patterns.Building;

public interface IFactory<out TResultType>
{
    TResultType Build();
}

public interface IFactory<out TResultType, in TParameterType>
{
    TResultType Build(TParameterType parameter);
}

public interface IProvider<out TResultType>
{
    TResultType Get();
}

public interface IProvider<out TResultType, in TParameterType>
{
    TResultType Get(TParameterType parameter);
}
