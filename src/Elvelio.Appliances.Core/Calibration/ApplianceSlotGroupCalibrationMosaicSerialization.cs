/*
 * Serialized form of the mosaic that holds only its six stored fields. Deserialize copies them
 * back, and the rebuilt mosaic derives its per-pixel scales from them again.
 */
using Elvelio.Tools.Serialization;

namespace Elvelio.Appliances.Core.Calibration
{
    public class ApplianceSlotGroupCalibrationMosaicSerialization
        : ISerialization<ApplianceSlotGroupCalibrationMosaic>
    {
        /// <summary>
        /// A zero width or height survives the round trip, and the rebuilt mosaic then reports a
        /// scale of 0 on that axis.
        /// </summary>
        public required int WidthInPixels
        {
            get;
            init;
        }

        public required int HeightInPixels
        {
            get;
            init;
        }

        public required decimal MinimumXInMillimetres
        {
            get;
            init;
        }

        public required decimal MinimumYInMillimetres
        {
            get;
            init;
        }

        public required decimal MaximumXInMillimetres
        {
            get;
            init;
        }

        public required decimal MaximumYInMillimetres
        {
            get;
            init;
        }

        public ISerializableData Deserialize()
        {
            return new ApplianceSlotGroupCalibrationMosaic
            {
                WidthInPixels = this.WidthInPixels,
                HeightInPixels = this.HeightInPixels,
                MinimumXInMillimetres = this.MinimumXInMillimetres,
                MinimumYInMillimetres = this.MinimumYInMillimetres,
                MaximumXInMillimetres = this.MaximumXInMillimetres,
                MaximumYInMillimetres = this.MaximumYInMillimetres,
            };
        }
    }
}
