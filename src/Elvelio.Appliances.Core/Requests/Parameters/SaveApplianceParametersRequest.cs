namespace Elvelio.Appliances.Core.Requests.Parameters;

/// <summary>
/// Request to save or update parameters for a specific appliance model.
/// </summary>
public abstract class SaveApplianceParametersRequest
{
   /// <summary>
   /// The appliance identifier.
   /// </summary>
   public required Guid Id
   {
      // Identifies the appliance; each subclass fixes the model through its Type override, so the
      // caller cannot set Type.
      get;
      init;
   }
   
   /// <summary>
   /// Gets the appliance model type.
   /// </summary>
   public abstract ApplianceModelType Type{ get; }
}

/// <summary>
/// Request to save or update parameters for a Line v1 appliance.
/// </summary>
public class SaveLineV1ApplianceParametersRequest : SaveApplianceParametersRequest
{
   /// <summary>
   /// The target temperature value.
   /// </summary>
   public required decimal Temperature
   {
      // Same three values as the Belravik v1 request; only the Type override tells the two
      // requests apart.
      get;
      init;
   }
   
   /// <summary>
   /// The target oxygen percentage value.
   /// </summary>
   public required decimal OxygenPercentage
   {
      get;
      init;
   }
   
   /// <summary>
   /// The target carbon dioxide percentage value.
   /// </summary>
   public required decimal CarbonDioxidePercentage
   {
      get;
      init;
   }

   /// <inheritdoc />
   public override ApplianceModelType Type => ApplianceModelType.LineV1;
}

/// <summary>
/// Request to save or update parameters for a Belravik v1 appliance.
/// </summary>
public class SaveBelravikV1ApplianceParametersRequest : SaveApplianceParametersRequest
{
   /// <summary>
   /// The target temperature value.
   /// </summary>
   public required decimal Temperature
   {
      // Decimal values are taken as given; this type enforces no range on them.
      get;
      init;
   }
   
   /// <summary>
   /// The target oxygen percentage value.
   /// </summary>
   public required decimal OxygenPercentage
   {
      get;
      init;
   }
   
   /// <summary>
   /// The target carbon dioxide percentage value.
   /// </summary>
   public required decimal CarbonDioxidePercentage
   {
      get;
      init;
   }

   /// <inheritdoc />
   public override ApplianceModelType Type => ApplianceModelType.BelravikV1;
}
