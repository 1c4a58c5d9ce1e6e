/*
 * Serialized form of a calibration run in which the mosaic and each drop are held as separate byte
 * arrays rather than as nested objects. Deserialize reverses this: it copies the scalar fields and
 * decodes the mosaic and every drop through the Deserialize extension. Each drop therefore goes
 * through its own serialization type, including that type's contour handling.
 */
using Elvelio.Tools.Serialization;

namespace Elvelio.Appliances.Core.Calibration
{
    public class ApplianceSlotGroupCalibrationSerialization
        : ISerialization<ApplianceSlotGroupCalibration>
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

        public required ApplianceSlotGroupCalibrationStatus Status
        {
            get;
            init;
        }

        public required decimal Progress
        {
            get;
            init;
        }

        /// <summary>
        /// Nullable identifiers are copied as they are, so an unset value stays null in the rebuilt
        /// run.
        /// </summary>
        public required Guid? ProcedureId
        {
            get;
            init;
        }

        public required Guid? ThumbnailAssetId
        {
            get;
            init;
        }

        /// <summary>
        /// Just as <c>ApplianceSlotGroupCalibration.Mosaic</c>
        /// </summary>
        public required byte[]? Mosaic
        {
            get;
            init;
        }

        public required string FailureReason
        {
            get;
            init;
        }

        /// <summary>
        /// One byte array per drop, in the run's list order. Deserialize keeps that order, and an
        /// empty array gives an empty drop list.
        /// </summary>
        public required byte[][] Drops
        {
            get;
            init;
        }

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

        public required DateTime? ValidatedAt
        {
            get;
            init;
        }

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

        public ISerializableData Deserialize()
        {
            // A null Mosaic array gives a null mosaic. Drops is read without a null check, so it
            // is expected to hold an array, even an empty one.
            return new ApplianceSlotGroupCalibration
            {
                Id = this.Id,
                SlotGroupId = this.SlotGroupId,
                ApplianceId = this.ApplianceId,
                Status = this.Status,
                Progress = this.Progress,
                ProcedureId = this.ProcedureId,
                ThumbnailAssetId = this.ThumbnailAssetId,
                Mosaic = this.Mosaic?.Deserialize<ApplianceSlotGroupCalibrationMosaic>(),
                FailureReason = this.FailureReason,
                Drops = this.Drops.Select(drop => drop.Deserialize<ApplianceSlotGroupCalibrationDrop>()).ToList(),
                RequestedAt = this.RequestedAt,
                CompletedAt = this.CompletedAt,
                ValidatedAt = this.ValidatedAt,
                CreatedAt = this.CreatedAt,
                UpdatedAt = this.UpdatedAt,
            };
        }
    }
}
