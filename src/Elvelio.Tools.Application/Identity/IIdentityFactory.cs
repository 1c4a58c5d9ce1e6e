/*
 * Specializes IFactory for IIdentity with IIdentityFactoryParameters, adding no members.
 */
using System.Security.Principal;
using Elvelio.Tools.Generics.Patterns.Building;

namespace Elvelio.Tools.Application.Identity;

public interface IIdentityFactory : IFactory<IIdentity, IIdentityFactoryParameters>
{
}
