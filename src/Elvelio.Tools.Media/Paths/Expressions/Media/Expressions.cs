// FilePath imports this namespace; it holds no type of its own yet.
namespace Elvelio.Tools.Media.Paths.Expressions.Media
{
}
