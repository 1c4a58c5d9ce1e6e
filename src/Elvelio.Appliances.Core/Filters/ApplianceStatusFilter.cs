/*
 * Criteria for querying appliance status by optional id and power status, plus the Timestamp and
 * Since date values.
 */
using Elvelio.Tools.Generics.Data.Filters;
using JetBrains.Annotations;

namespace Elvelio.Appliances.Core.Filters
{
    [UsedImplicitly]
    public class ApplianceStatusFilter : IFilter
    {

        public Guid? Id { get; init; }
        public DateTime? Timestamp { get; init; }
        public DateTime? Since { get; init; }
        public AppliancePowerStatus? Power { get; init; }
    }
}
