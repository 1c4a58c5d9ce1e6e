/*
 * Serialized form of one sampled focus plane of a drop, with the same eight fields as the entity.
 * Deserialize rebuilds the entity by copying each field unchanged, and DropId links it back to its
 * drop.
 */
using Elvelio.Tools.Serialization;

namespace Elvelio.Appliances.Core.Calibration
{
    public class ApplianceSlotGroupCalibrationDropFocusPlaneSerialization
        : ISerialization<ApplianceSlotGroupCalibrationDropFocusPlane>
    {
        public required Guid Id
        {
            get;
            init;
        }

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
        /// Required but nullable: it must be set, possibly to null, and a null passes through
        /// unchanged to mean that no score was recorded.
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

        public ISerializableData Deserialize()
        {
            return new ApplianceSlotGroupCalibrationDropFocusPlane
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
