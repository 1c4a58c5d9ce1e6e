/*
 * Criteria for querying slot group calibrations. Every property is nullable except Current, a
 * plain bool that stays false unless it is set.
 */
using Elvelio.Appliances.Core.Calibration;
using Elvelio.Tools.Generics.Data.Filters;
using JetBrains.Annotations;

namespace Elvelio.Appliances.Core.Filters
{
    [UsedImplicitly]
    public class ApplianceSlotGroupCalibrationsFilter : IFilter
    {
        public Guid? Id { get; init; }
        public Guid? ApplianceId { get; init; }
        public Guid? SlotGroupId { get; init; }
        public Guid? ProcedureId { get; init; }
        public ApplianceSlotGroupCalibrationStatus? Status { get; init; }
        public bool? InFlight { get; init; }
        public bool Current { get; init; }
    }
}
