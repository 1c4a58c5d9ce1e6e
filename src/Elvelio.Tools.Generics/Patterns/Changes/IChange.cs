/*
 * Transforms a value into another value of the same type.
 */
namespace Elvelio.Tools.Generics.Patterns.Changes;

public interface IChange<TValue>
{
    TValue Apply(TValue value);
}
