/*
 * Lets a handler say whether it accepts a given parameter.
 */
namespace Elvelio.Tools.Generics.Patterns.Behavioral;

public interface IResponsibilityHandler<in TParameter>
{
    bool IsResponsibleFor(TParameter parameter);
}
