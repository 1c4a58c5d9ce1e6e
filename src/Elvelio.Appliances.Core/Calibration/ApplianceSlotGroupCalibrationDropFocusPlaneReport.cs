using Elvelio.Tools.Serialization;

namespace Elvelio.Appliances.Core.Calibration
{
    /// <summary>
    /// One sampled image's measured result - a flat projection of
    /// <see cref="ApplianceSlotGroupCalibrationDropFocusPlane"/> without its key and
    /// timestamps.
    /// </summary>
    public class ApplianceSlotGroupCalibrationDropFocusPlaneReport : ISerializableData
    {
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

        /// <summary>
        /// The id of the asset the sampled image was stored as.
        /// </summary>
        public Guid? AssetId
        {
            get;
            init;
        }

        /// <summary>
        /// AssetId and Sharpness are optional here, unlike on the entity, so an initializer that
        /// leaves them out leaves them null.
        /// </summary>
        public decimal? Sharpness
        {
            get;
            init;
        }

        /// <summary>
        /// This field list must match the report serialization type, which copies the values back
        /// one to one.
        /// </summary>
        public ISerialization GetSerialization()
        {
            return new ApplianceSlotGroupCalibrationDropFocusPlaneReportSerialization
            {
                Index = this.Index,
                ZInMillimetres = this.ZInMillimetres,
                AssetId = this.AssetId,
                Sharpness = this.Sharpness,
            };
        }
    }
}
