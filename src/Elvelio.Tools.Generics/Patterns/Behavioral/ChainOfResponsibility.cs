/*
 * Picks handlers for a parameter by asking each injected handler, in enumeration order, whether it
 * is responsible; one method returns the first match, the other collects every match.
 */
namespace Elvelio.Tools.Generics.Patterns.Behavioral;

public class ChainOfResponsibility<THandler, TParameter>(IEnumerable<THandler> responsibilityHandlers)
    : IChainOfResponsibility<THandler, TParameter>
    where THandler : IResponsibilityHandler<TParameter>
{
    public THandler GetFirstResponsibilityHandler(TParameter parameter)
    {
        foreach (THandler responsibilityHandler in responsibilityHandlers)
        {
            if (responsibilityHandler.IsResponsibleFor(parameter))
                return responsibilityHandler;
        }
        
        // Reached when the sequence is empty or no handler accepts the parameter, so first-match
        // callers must expect this exception.
        throw new InvalidProgramException("Could not find a responsible handler");
    }

    public IEnumerable<THandler> GetAllResponsibilityHandlers(TParameter parameter)
    {
        List<THandler> handlers = new();
        
        foreach (THandler responsibilityHandler in responsibilityHandlers)
        {
            if (responsibilityHandler.IsResponsibleFor(parameter))
                handlers.Add(responsibilityHandler);
        }
        
        return handlers;
    }
}

/// <summary>
/// Shorthand for the plain handler interface as the handler type.
/// </summary>
public class ChainOfResponsibility<TParameter>(IEnumerable<IResponsibilityHandler<TParameter>> responsibilityHandlers)
    : ChainOfResponsibility<IResponsibilityHandler<TParameter>, TParameter>(responsibilityHandlers);
