// The appliance requests import this namespace; it holds no type of its own yet.
namespace Elvelio.Tools.Communication.Backend
{
}
