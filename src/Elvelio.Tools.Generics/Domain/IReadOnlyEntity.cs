/*
 * Makes each read-only entity serializable data, adding no members of its own.
 */
using Elvelio.Tools.Serialization;

namespace Elvelio.Tools.Generics.Domain;

public interface IReadOnlyEntity : ISerializableData
{
}
