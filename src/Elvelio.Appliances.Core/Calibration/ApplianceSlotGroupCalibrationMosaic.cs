/*
 * Holds the pixel size and millimetre bounds of an assembled mosaic image, and from them derives
 * how many millimetres one pixel spans on each axis. GetSerialization copies only the six stored
 * fields, so the scales are recomputed after deserializing.
 */
using Elvelio.Tools.Serialization;

namespace Elvelio.Appliances.Core.Calibration
{
    /// <summary>
    /// The page-level assembled mosaic: its size in pixels and the area it covers in
    /// millimetres, so drop vertices of <see cref="ApplianceSlotGroupCalibration.Drops"/>
    /// can be placed on top of the thumbnail.
    /// </summary>
    public class ApplianceSlotGroupCalibrationMosaic : ISerializableData
    {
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

        /// <summary>
        /// Millimetre span divided by pixel count. Example: bounds of 10 to 30 mm over 400 px give
        /// 20 / 400 = 0.05 mm per pixel. A width of zero gives 0 instead of throwing
        /// DivideByZeroException.
        /// </summary>
        public decimal MillimetresPerPixelX => this.WidthInPixels != 0
            ? (this.MaximumXInMillimetres - this.MinimumXInMillimetres) / this.WidthInPixels
            : 0m;

        /// <summary>
        /// Same rule on the Y axis: a zero height gives 0, and otherwise the result is the Y span
        /// divided by HeightInPixels.
        /// </summary>
        public decimal MillimetresPerPixelY => this.HeightInPixels != 0
            ? (this.MaximumYInMillimetres - this.MinimumYInMillimetres) / this.HeightInPixels
            : 0m;

        public ISerialization GetSerialization()
        {
            return new ApplianceSlotGroupCalibrationMosaicSerialization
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
