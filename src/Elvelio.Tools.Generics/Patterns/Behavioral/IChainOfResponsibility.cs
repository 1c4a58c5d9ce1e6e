namespace Elvelio.Tools.Generics.Patterns.Behavioral;

/// <summary>
/// The variance lets a chain of a derived handler type stand in for a base handler type, and a
/// chain for a base parameter type accept derived parameters.
/// </summary>
public interface IChainOfResponsibility<out THandler, in TParameter> where THandler : IResponsibilityHandler<TParameter>
{
    /// <summary>
    /// Loops through the list of responsibility handlers until one is found to be responsible
    /// </summary>
    /// <param name="parameter">The parameter to filter out responsible handlers</param>
    /// <returns>The first responsibility handler that is responsible for the parameter</returns>
    /// <exception cref="InvalidProgramException">In case no handler is responsible</exception>
    THandler GetFirstResponsibilityHandler(TParameter parameter);
    
    /// <summary>
    /// Finds all responsibility handlers responsible for executing the given parameter
    /// </summary>
    /// <param name="parameter">The parameter to filter out responsible handlers</param>
    /// <returns>All the responsibility handlers that are responsible fo the parameter</returns>
    IEnumerable<THandler> GetAllResponsibilityHandlers(TParameter parameter);
}
