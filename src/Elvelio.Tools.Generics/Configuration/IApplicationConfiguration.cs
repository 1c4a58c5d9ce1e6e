/*
 * Applies configuration to a given object; contravariance lets a configurer for a base type serve
 * derived types.
 */
namespace Elvelio.Tools.Generics.Configuration;

public interface IApplicationConfiguration<in TConfigurableType>
{
    void Configure(TConfigurableType configurable);
}
