/*
 * Chains two changes so the first's output becomes the second's input.
 */
namespace Elvelio.Tools.Generics.Patterns.Changes;

public static class ChangeExtensions
{
    public static IChange<TValue> Then<TValue>(this IChange<TValue> firstChange, IChange<TValue> secondChange)
    {
        return new ChangeSet<TValue>(firstChange, secondChange);
    }
}
