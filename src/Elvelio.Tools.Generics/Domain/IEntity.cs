/*
 * Extends IReadOnlyEntity without adding members, so every entity is also serializable data.
 */
namespace Elvelio.Tools.Generics.Domain;

public interface IEntity : IReadOnlyEntity
{
}
