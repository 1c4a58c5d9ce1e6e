/*
 * Flat serialized form of a focus plane report. Deserialize copies the four fields straight back,
 * and AssetId and Sharpness stay null when they are left unset.
 */
using Elvelio.Tools.Serialization;

namespace Elvelio.Appliances.Core.Calibration
{
    public class ApplianceSlotGroupCalibrationDropFocusPlaneReportSerialization
        : ISerialization<ApplianceSlotGroupCalibrationDropFocusPlaneReport>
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

        public Guid? AssetId
        {
            get;
            init;
        }

        public decimal? Sharpness
        {
            get;
            init;
        }

        /// <summary>
        /// No fields are derived or checked, so a round trip returns the same values.
        /// </summary>
        public ISerializableData Deserialize()
        {
            return new ApplianceSlotGroupCalibrationDropFocusPlaneReport
            {
                Index = this.Index,
                ZInMillimetres = this.ZInMillimetres,
                AssetId = this.AssetId,
                Sharpness = this.Sharpness,
            };
        }
    }
}
