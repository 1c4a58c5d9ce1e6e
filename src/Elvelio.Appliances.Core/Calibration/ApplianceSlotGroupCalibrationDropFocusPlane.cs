using Elvelio.Tools.Generics.Domain;
using Elvelio.Tools.Serialization;

namespace Elvelio.Appliances.Core.Calibration
{
    /// <summary>
    /// One sampled image's focus result for a drop: its Z, its asset and a sharpness
    /// score.
    /// </summary>
    public class ApplianceSlotGroupCalibrationDropFocusPlane : IEntity
    {
        public required Guid Id
        {
            get;
            init;
        }

        /// <summary>
        /// The <see cref="ApplianceSlotGroupCalibrationDrop"/> this sample belongs to.
        /// </summary>
        public required Guid DropId
        {
            get;
            init;
        }

        public required int Index
        {
            get;
            init;
        }

        /// <summary>
        /// Z is required even when the asset id and the sharpness are both null.
        /// </summary>
        public required decimal ZInMillimetres
        {
            get;
            init;
        }

        public required Guid? AssetId
        {
            get;
            init;
        }

        /// <summary>
        /// Null where no score was recorded.
        /// </summary>
        public required decimal? Sharpness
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

        /// <summary>
        /// Copies all eight fields; the report projection leaves out Id, DropId and both
        /// timestamps.
        /// </summary>
        public ISerialization GetSerialization()
        {
            return new ApplianceSlotGroupCalibrationDropFocusPlaneSerialization
            {
                Id = this.Id,
                DropId = this.DropId,
                Index = this.Index,
                ZInMillimetres = this.ZInMillimetres,
                AssetId = this.AssetId,
                Sharpness = this.Sharpness,
                CreatedAt = this.CreatedAt,
                UpdatedAt = this.UpdatedAt,
            };
        }
    }
}
