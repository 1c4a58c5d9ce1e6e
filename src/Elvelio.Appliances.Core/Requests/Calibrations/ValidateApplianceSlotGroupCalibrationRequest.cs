using System.Diagnostics.CodeAnalysis;

namespace Elvelio.Appliances.Core.Requests.Calibrations;

/// <summary>
/// Request used to validate calibration drops against their requested slots.
/// </summary>
public class ValidateApplianceSlotGroupCalibrationRequest
{
   /// <summary>
   /// The drops to validate.
   /// </summary>
   public required
      IEnumerable<ApplianceSlotGroupCalibrationDropRequest> Drops
   {
      // Required, but the sequence may still be empty; nothing here checks the count.
      get;
      init;
   }
}

/// <summary>
/// Scoped validate-calibration request.
/// </summary>
public class ValidateApplianceSlotGroupCalibrationScopedRequest : ValidateApplianceSlotGroupCalibrationRequest,
   IScopedRequest
{
   /// <summary>
   /// Creates a new request.
   /// </summary>
   /// <param name="calibrationId">
   /// The calibration identifier.
   /// </param>
   /// <param name="request">
   /// The base request.
   /// </param>
   /// <param name="customerId">
   /// The customer identifier.
   /// </param>
   [SetsRequiredMembers]
   public ValidateApplianceSlotGroupCalibrationScopedRequest(
      Guid calibrationId,
      ValidateApplianceSlotGroupCalibrationRequest request,
      Guid customerId
   )
   {
      // The calibration identifier is a separate argument; request supplies only Drops and must
      // not be null.
      CalibrationId = calibrationId;
      // The drop sequence reference is kept, not copied; a lazy sequence is re-evaluated on each
      // enumeration and may yield different drops.
      Drops = request.Drops;
      CustomerId = customerId;
   }
   
   /// <summary>
   /// The calibration identifier.
   /// </summary>
   public required Guid CalibrationId
   {
      get;
      init;
   }
   
   /// <summary>
   /// The customer identifier.
   /// </summary>
   public required Guid CustomerId
   {
      get;
      init;
   }
}
