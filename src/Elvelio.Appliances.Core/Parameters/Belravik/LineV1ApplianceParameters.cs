using Elvelio.Tools.Serialization;

namespace Elvelio.Appliances.Core.Parameters.Belravik;

/// <summary>
/// All parameters of a Line v1 appliance.
/// </summary>
public class LineV1ApplianceParameters : BasicBelravikFamilyApplianceParameters
{
   /// <inheritdoc />
   public override ApplianceModelType Type => ApplianceModelType.LineV1;
   
   /// <inheritdoc />
   public override ISerialization GetSerialization()
   {
      // Must list the same members as LineV1ApplianceParametersSerialization and Deserialize
      // below, or a round trip loses the missing value.
      return new LineV1ApplianceParametersSerialization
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

/// <summary>
/// All object-oriented serialized parameters of a Line v1 appliance.
/// </summary>
public class LineV1ApplianceParametersSerialization :  ISerialization<LineV1ApplianceParameters>
{
   /// <summary>
   /// The identifier of the parameters.
   /// </summary>
   public required Guid Id 
   {
      // Every member is required, so a serialization object cannot be built with any of the six
      // values missing.
      get;
      init;
   }
   
   /// <summary>
   /// The date and time the parameters were created.
   /// </summary>
   public required DateTime CreatedAt 
   {
      get;
      init;
   }
   
   /// <summary>
   /// The date and time the parameters were updated.
   /// </summary>
   public required DateTime UpdatedAt 
   {
      get;
      init;
   }

   /// <summary>
   /// The temperature controlled by the appliance.
   /// </summary>
   public required decimal Temperature
   {
      get;
      init;
   }

   /// <summary>
   /// The percentage of the oxygen in the atmosphere controlled by the appliance.
   /// </summary>
   public required decimal OxygenPercentage
   {
      get;
      init;
   }

   /// <summary>
   /// The percentage of the carbon dioxide in the atmosphere controlled by the appliance.
   /// </summary>
   public required decimal CarbonDioxidePercentage
   {
      get;
      init;
   }
   
   /// <inheritdoc />
   public ISerializableData Deserialize()
   {
      // Inverse of GetSerialization: each of the six members maps back one-to-one, so the decimals
      // come back unchanged.
      return new LineV1ApplianceParameters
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
