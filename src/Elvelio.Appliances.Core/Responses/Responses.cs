// The adapter imports this namespace; it holds no response type of its own yet.
namespace Elvelio.Appliances.Core.Responses
{
}
