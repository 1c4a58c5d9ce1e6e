/*
 * Criteria for querying appliance slot groups by optional id, slot id and appliance id.
 */
using Elvelio.Tools.Generics.Data.Filters;
using JetBrains.Annotations;

namespace Elvelio.Appliances.Core.Filters
{
    [UsedImplicitly]
    public class ApplianceSlotGroupsFilter : IFilter
    {
        public Guid? Id { get; init; }
        public Guid? SlotId { get; init; }
        public Guid? ApplianceId { get; init; }
    }
}
