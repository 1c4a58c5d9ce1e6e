/*
 * Declares a member-free interface that the Value base class implements.
 */
namespace Elvelio.Tools.Generics.Domain;

public interface IValue
{
}
