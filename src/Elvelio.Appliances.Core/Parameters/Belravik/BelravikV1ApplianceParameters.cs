/*
 * Describes a Belravik V1 parameter set by its model type and turns it into a serialization object
 * carrying its identity, timestamps and the three inherited atmosphere values.
 */
using Elvelio.Tools.Serialization;

namespace Elvelio.Appliances.Core.Parameters.Belravik;

/// <summary>
/// All parameters of a Belravik v1 appliance.
/// </summary>
public class BelravikV1ApplianceParameters : BasicBelravikFamilyApplianceParameters
{
   /// <inheritdoc />
   public override ApplianceModelType Type => ApplianceModelType.BelravikV1;
   
   /// <inheritdoc />
   public override ISerialization GetSerialization()
   {
      // Copies each inherited value into a new serialization object, so a property added to the
      // base class must also be assigned here to be carried.
      return new BelravikV1ApplianceParametersSerialization
      {
         Id = Id,
         CreatedAt = CreatedAt,
         UpdatedAt = UpdatedAt,
         Temperature = Temperature,
         OxygenPercentage = OxygenPercentage,
         CarbonDioxidePercentage = CarbonDioxidePercentage
      };
   }
}
