using Elvelio.Tools.Generics.Domain;
using Elvelio.Tools.Serialization;

namespace Elvelio.Appliances.Core.Calibration
{
    /// <summary>
    /// One complete calibration run over a slot-group's slides: virgin drops -> drop
    /// assessment -> focus sweep -> validation. Each stage reads and writes this record,
    /// and the records below it point back at it via <see cref="Id"/>.
    /// </summary>
    public class ApplianceSlotGroupCalibration : IEntity
    {
        public required Guid Id
        {
            get;
            init;
        }

        public required Guid SlotGroupId
        {
            get;
            init;
        }

        public required Guid ApplianceId
        {
            get;
            init;
        }

        /// <summary>
        /// InFlight and Usable are derived from this value alone; any status other than Requested,
        /// Scanning or Validated makes both false.
        /// </summary>
        public required ApplianceSlotGroupCalibrationStatus Status
        {
            get;
            init;
        }

        /// <summary>
        /// Drives dashboard progress.
        /// </summary>
        public required decimal Progress
        {
            // No range is checked here; the value is stored and serialized as given.
            get;
            init;
        }

        /// <summary>The controller's <c>ApplianceProcedure</c>, written at COMPLETED.</summary>
        public required Guid? ProcedureId
        {
            get;
            init;
        }

        /// <summary>
        /// Downstream asset folder reference only. Nullable: a calibration only gets one
        /// at COMPLETED.
        /// </summary>
        public required Guid? ThumbnailAssetId
        {
            get;
            init;
        }

        /// <summary>
        /// Describes the coordinate space of the assembled mosaic the drops of
        /// <see cref="Drops"/> are placed on.
        /// </summary>
        public required ApplianceSlotGroupCalibrationMosaic? Mosaic
        {
            get;
            init;
        }

        /// <summary>
        /// Readable explanation when <see cref="Status"/> is <see cref="ApplianceSlotGroupCalibrationStatus.Failed"/>.
        /// </summary>
        public required string FailureReason
        {
            // Required even for runs that have not failed, so every initializer must supply a
            // string.
            get;
            init;
        }

        /// <summary>
        /// Which drops this run asked for, expected or virgin, with their XY window,
        /// contour vertices and - once the focus sweep has run - their focus span.
        /// In plan index order (see <see cref="ApplianceSlotGroupCalibrationDrop.Index"/>).
        /// </summary>
        public required IReadOnlyList<ApplianceSlotGroupCalibrationDrop> Drops
        {
            get;
            init;
        }

        /// <summary>
        /// When the run was requested - set at PENDING, before drop scanning has
        /// started.
        /// </summary>
        public required DateTime RequestedAt
        {
            get;
            init;
        }

        public required DateTime? CompletedAt
        {
            get;
            init;
        }

        /// <summary>
        /// Usable depends on Status only, not on whether this timestamp is set.
        /// </summary>
        public required DateTime? ValidatedAt
        {
            get;
            init;
        }

        /// <summary>
        /// When the run was staged. Independent of <see cref="RequestedAt"/>.
        /// </summary>
        public required DateTime CreatedAt
        {
            get;
            init;
        }

        public required DateTime UpdatedAt
        {
            get;
            init;
        }

        /// <summary>
        /// A run is in flight while the pipeline can still write to it.
        /// </summary>
        public bool InFlight => this.Status is ApplianceSlotGroupCalibrationStatus.Requested or ApplianceSlotGroupCalibrationStatus.Scanning;

        /// <summary>
        /// Usable by scanning only once VALIDATED.
        /// </summary>
        public bool Usable => this.Status == ApplianceSlotGroupCalibrationStatus.Validated;

        /// <summary>
        /// Mosaic and each drop are nested as byte arrays, and a null Mosaic stays null. Drops must
        /// not be null, or Select throws. The order of Drops is kept, so plan order survives the
        /// round trip.
        /// </summary>
        public ISerialization GetSerialization()
        {
            return new ApplianceSlotGroupCalibrationSerialization
            {
                Id = this.Id,
                SlotGroupId = this.SlotGroupId,
                ApplianceId = this.ApplianceId,
                Status = this.Status,
                Progress = this.Progress,
                ProcedureId = this.ProcedureId,
                ThumbnailAssetId = this.ThumbnailAssetId,
                Mosaic = this.Mosaic?.SerializeToByteArray(),
                FailureReason = this.FailureReason,
                Drops = this.Drops.Select(drop => drop.SerializeToByteArray()).ToArray(),
                RequestedAt = this.RequestedAt,
                CompletedAt = this.CompletedAt,
                ValidatedAt = this.ValidatedAt,
                CreatedAt = this.CreatedAt,
                UpdatedAt = this.UpdatedAt,
            };
        }
    }
}
