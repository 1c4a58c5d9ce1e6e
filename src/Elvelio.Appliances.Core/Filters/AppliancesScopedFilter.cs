/*
 * Adds an optional customer id to the appliance criteria for IScopedFilter. The copy constructor
 * takes the id from a base filter, or null when that filter is null.
 */
using Elvelio.Tools.Generics.Data.Filters;
using JetBrains.Annotations;

namespace Elvelio.Appliances.Core.Filters
{
    [UsedImplicitly]
    public class AppliancesScopedFilter : AppliancesFilter, IScopedFilter
    {
        public AppliancesScopedFilter(
            Guid? id = null,
            Guid? customerId = null
        )
        {
            Id = id;
            CustomerId = customerId;
        }

        public AppliancesScopedFilter(AppliancesFilter baseFilter, Guid? customerId) : this(baseFilter?.Id, customerId)
        {
        }

        public Guid? CustomerId { get; init; }
    }
}
