/*
 * Declares an interface without members, usable only to mark types.
 */
namespace Elvelio.Tools.Generics.Data.Pages;

public interface IPagination
{
}
