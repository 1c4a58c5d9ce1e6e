/*
 * Extends the slot criteria with an optional customer id so the filter satisfies IScopedFilter.
 * The copy constructor feeds a base filter's values into the full constructor, which assigns each
 * of them.
 */
using Elvelio.Tools.Generics.Data.Filters;
using JetBrains.Annotations;

namespace Elvelio.Appliances.Core.Filters
{
    [UsedImplicitly]
    public class ApplianceSlotsScopedFilter : ApplianceSlotsFilter, IScopedFilter
    {
        public ApplianceSlotsScopedFilter() {}
        public ApplianceSlotsScopedFilter(
            Guid? id = null,
            Guid? customerId = null,
            Guid? subjectId = null,
            Guid? applianceId = null,
            Guid? slotGroupId = null,
            IEnumerable<Guid> idCollection = null,
            bool? isAvailable = null,
            bool includeRetired = false
        )
        {
            IncludeRetired = includeRetired;
            Id = id;
            CustomerId = customerId;
            SubjectId = subjectId;
            // The collection reference is stored as passed, so IdCollection reflects whatever the
            // caller's enumerable yields when it is enumerated.
            IdCollection = idCollection;
            ApplianceId = applianceId;
            SlotGroupId = slotGroupId;
            IsAvailable = isAvailable;
        }

        /// <summary>
        /// A null baseFilter gives null criteria, and IncludeRetired falls back to false through
        /// ??.
        /// </summary>
        public ApplianceSlotsScopedFilter(ApplianceSlotsFilter baseFilter, Guid? customerId) : this(
            baseFilter?.Id,
            customerId,
            baseFilter?.SubjectId,
            baseFilter?.ApplianceId,
            baseFilter?.SlotGroupId,
            baseFilter?.IdCollection,
            baseFilter?.IsAvailable,
            baseFilter?.IncludeRetired ?? false
        )
        {
        }

        public Guid? CustomerId { get; init; }
    }
}
