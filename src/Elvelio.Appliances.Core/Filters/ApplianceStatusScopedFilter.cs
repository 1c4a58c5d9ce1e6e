/*
 * Adds an optional customer id to the status criteria for IScopedFilter. The copy constructor
 * forwards a base filter's values, or nulls for a null filter.
 */
using Elvelio.Tools.Generics.Data.Filters;
using JetBrains.Annotations;

namespace Elvelio.Appliances.Core.Filters
{
    [UsedImplicitly]
    public class ApplianceStatusScopedFilter : ApplianceStatusFilter, IScopedFilter
    {
        public ApplianceStatusScopedFilter(
            Guid? id = null,
            AppliancePowerStatus? power = null,
            DateTime? timestamp = null,
            DateTime? since = null,
            Guid? customerId = null
            )
        {
            Id = id;
            Power = power;
            CustomerId = customerId;
            Timestamp = timestamp;
            Since = since;
        }

        public ApplianceStatusScopedFilter(ApplianceStatusFilter baseFilter, Guid? customerId) : this(
            baseFilter?.Id,
            baseFilter?.Power,
            baseFilter?.Timestamp,
            baseFilter?.Since,
            customerId
        )
        {
        }

        /// <summary>
        /// CustomerId has only a getter, so it can be set in a constructor but not through an
        /// object initializer, unlike CustomerId on the other scoped filters.
        /// </summary>
        public Guid? CustomerId { get; }
    }
}
