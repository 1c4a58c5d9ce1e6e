/*
 * Flat serialization form of BelravikV1ApplianceParameters. It holds the id, both timestamps and
 * the three decimal readings as required properties.
 */
using Elvelio.Tools.Serialization;

namespace Elvelio.Appliances.Core.Parameters.Belravik
{
    public class BelravikV1ApplianceParametersSerialization : ISerialization<BelravikV1ApplianceParameters>
    {
        public required Guid Id { get; init; }
        public required DateTime CreatedAt { get; init; }
        public required DateTime UpdatedAt { get; init; }
        public required decimal Temperature { get; init; }
        public required decimal OxygenPercentage { get; init; }
        public required decimal CarbonDioxidePercentage { get; init; }

        /// <summary>
        /// Unlike the event serialization forms, nothing here is byte-encoded. Each value is copied
        /// unchanged into a new parameters object, so decimals keep their exact precision.
        /// </summary>
        public ISerializableData Deserialize()
        {
            return new BelravikV1ApplianceParameters()
            {
                Id = Id,
                CreatedAt = CreatedAt,
                UpdatedAt = UpdatedAt,
                Temperature = Temperature,
                OxygenPercentage = OxygenPercentage,
                CarbonDioxidePercentage = CarbonDioxidePercentage,
            };
        }
    }
}
