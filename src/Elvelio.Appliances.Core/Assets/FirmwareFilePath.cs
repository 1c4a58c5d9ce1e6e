/*
 * File path for appliance firmware, built either from a model type or from given segments.
 */
using Elvelio.Tools.Media.Paths;

namespace Elvelio.Appliances.Core.Assets
{
    public class FirmwareFilePath : FilePath
    {
        /// <summary>
        /// For LineV1 the segments are FIRMWARES and LineV1.
        /// </summary>
        public FirmwareFilePath(ApplianceModelType model)
            : base(new[] { "FIRMWARES", model.ToString() })
        {
        }

        public FirmwareFilePath(IEnumerable<string> segments)
            : base(segments)
        {
        }
    }

}
