/*
 * Adds an optional customer id to the slot group calibration criteria so the filter satisfies
 * IScopedFilter. The copy constructor forwards every base property to the full constructor, which
 * assigns each one, so a null base filter yields all nulls with Current false.
 */
using Elvelio.Appliances.Core.Calibration;
using Elvelio.Tools.Generics.Data.Filters;
using JetBrains.Annotations;

namespace Elvelio.Appliances.Core.Filters
{
    [UsedImplicitly]
    public class ApplianceSlotGroupCalibrationsScopedFilter : ApplianceSlotGroupCalibrationsFilter, IScopedFilter
    {
        public ApplianceSlotGroupCalibrationsScopedFilter()
        {
        }

        public ApplianceSlotGroupCalibrationsScopedFilter(
            Guid? id = null,
            Guid? customerId = null,
            Guid? applianceId = null,
            Guid? slotGroupId = null,
            Guid? procedureId = null,
            ApplianceSlotGroupCalibrationStatus? status = null,
            bool? inFlight = null,
            bool current = false)
        {
            Id = id;
            CustomerId = customerId;
            ApplianceId = applianceId;
            SlotGroupId = slotGroupId;
            ProcedureId = procedureId;
            Status = status;
            InFlight = inFlight;
            Current = current;
        }

        /// <summary>
        /// With a null baseFilter, each ?. read gives null. Current falls back to false through ??
        /// because the full constructor takes a non-nullable bool.
        /// </summary>
        public ApplianceSlotGroupCalibrationsScopedFilter(ApplianceSlotGroupCalibrationsFilter baseFilter, 
                                                      Guid? customerId
        ) : this(
            baseFilter?.Id,
            customerId,
            baseFilter?.ApplianceId,
            baseFilter?.SlotGroupId,
            baseFilter?.ProcedureId,
            baseFilter?.Status,
            baseFilter?.InFlight,
            baseFilter?.Current ?? false
        )
        {
        }

        public Guid? CustomerId { get; init; }
    }
}
