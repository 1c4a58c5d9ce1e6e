/*
 * Criteria for querying appliances, holding only an optional appliance id.
 */
using Elvelio.Tools.Generics.Data.Filters;
using JetBrains.Annotations;

namespace Elvelio.Appliances.Core.Filters
{
    [UsedImplicitly]
    public class AppliancesFilter : IFilter
    {
        public Guid? Id { get; init; }
    }
}
