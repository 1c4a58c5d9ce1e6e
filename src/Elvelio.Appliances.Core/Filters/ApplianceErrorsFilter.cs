/*
 * Holds optional criteria for querying appliance errors. The scoped variant pairs them with an
 * optional customer id by passing both to the ScopedFilter base class.
 */
using Elvelio.Tools.Generics.Data.Filters;
using JetBrains.Annotations;
using System.Diagnostics.CodeAnalysis;

namespace Elvelio.Appliances.Core.Filters
{
    [UsedImplicitly]
    public class ApplianceErrorsFilter : IFilter
    {
        public Guid? Id { get; init; }
        public Guid? ApplianceId { get; init; }
        public ApplianceErrorContextType? ContextType { get; init; }
        public string ContextIdentifier { get; init; }
        public bool? Normalized { get; init; }
    }

    [UsedImplicitly]
    public class ApplianceErrorsScopedFilter : ScopedFilter<ApplianceErrorsFilter>
    {
        public ApplianceErrorsScopedFilter()
        {
        }

        [SetsRequiredMembers]
        public ApplianceErrorsScopedFilter(ApplianceErrorsFilter filter, Guid? customerId) : base(filter, customerId)
        {
        }
    }
}
