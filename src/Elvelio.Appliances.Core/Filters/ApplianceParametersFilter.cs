/*
 * Criteria for querying appliance parameters, holding only an optional id.
 */
using Elvelio.Tools.Generics.Data.Filters;
using JetBrains.Annotations;

namespace Elvelio.Appliances.Core.Filters
{
    [UsedImplicitly]
    public class ApplianceParametersFilter : IFilter
    {
        public Guid? Id { get; init; }
    }
}
