/*
 * Applies changes in sequence order, passing each result into the next; an empty sequence returns
 * the input unchanged.
 */
namespace Elvelio.Tools.Generics.Patterns.Changes;

public class ChangeSet<TValue>(IEnumerable<IChange<TValue>> changes) : IChangeSet<TValue>
{
    public ChangeSet(params IChange<TValue>[] changes) : this((IEnumerable<IChange<TValue>>)changes) { }
    
    public TValue Apply(TValue value)
    {
        foreach (IChange<TValue> change in changes)
            value = change.Apply(value);
        return value;
    }
}
