/*
 * Adds an optional customer id to the slot group criteria for IScopedFilter. The copy constructor
 * forwards a base filter's values, or nulls when that filter is null, to the full constructor.
 */
using Elvelio.Tools.Generics.Data.Filters;
using JetBrains.Annotations;

namespace Elvelio.Appliances.Core.Filters
{
    [UsedImplicitly]
    public class ApplianceSlotGroupsScopedFilter : ApplianceSlotGroupsFilter, IScopedFilter
    {
        public ApplianceSlotGroupsScopedFilter() {}

        /// <summary>
        /// Arguments are passed by position, so their order must match id, slotId, applianceId,
        /// customerId in the full constructor.
        /// </summary>
        public ApplianceSlotGroupsScopedFilter(ApplianceSlotGroupsFilter filter, Guid? customerId) : this(
            filter?.Id,
            filter?.SlotId,
            filter?.ApplianceId,
            customerId
        )
        {
        }

        public ApplianceSlotGroupsScopedFilter(
            Guid? id = null, 
            Guid? slotId = null,
            Guid? applianceId = null,
            Guid? customerId = null
            )
        {
            Id = id;
            SlotId = slotId;
            ApplianceId = applianceId;
            CustomerId = customerId;
        }

        public Guid? CustomerId { get; init; }
    }
}
