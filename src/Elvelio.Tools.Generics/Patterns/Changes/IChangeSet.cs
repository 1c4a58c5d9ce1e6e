/*
 * Extends IChange for the same value type without adding members.
 */
namespace Elvelio.Tools.Generics.Patterns.Changes;

public interface IChangeSet<TValue> : IChange<TValue>
{
}
