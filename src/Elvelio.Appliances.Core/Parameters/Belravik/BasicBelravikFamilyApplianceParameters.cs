using Elvelio.Appliances.Core.Parameters.Controls.Controllers;

namespace Elvelio.Appliances.Core.Parameters.Belravik;

/// <summary>
/// Base type class for Belravik V1 and Line V1 appliance parameters. The parameters are
/// considered to be equal in both models but they overlap because of the underlying
/// model-specific implementation.
/// </summary>
public abstract class BasicBelravikFamilyApplianceParameters
   : ApplianceParameters,
     IBasicBelravikFamilyApplianceParameters
{
   /// <inheritdoc />
   public required decimal Temperature
   {
      // Required and init-only, so every derived instance must set all three values in its
      // initializer and cannot change them later. No range is checked here.
      get;
      init;
   }

   /// <inheritdoc />
   public required decimal OxygenPercentage
   {
      get;
      init;
   }

   /// <inheritdoc />
   public required decimal CarbonDioxidePercentage
   {
      get;
      init;
   }
}
