using System.Diagnostics.CodeAnalysis;

namespace Elvelio.Appliances.Core.Requests.Calibrations;

/// <summary>
/// Request to choose the final focus Z for an ambiguous calibration drop.
/// </summary>
public class ChooseApplianceSlotGroupCalibrationDropFocusRequest
{
   /// <summary>
   /// The focus Z selected by the operator, in millimetres.
   /// </summary>
   public decimal? ChosenFocusZInMillimetres
   {
      // Nullable and not required, so a body without it is accepted; the value is copied as given,
      // in millimetres.
      get;
      init;
   }
}

/// <summary>
/// Scoped chooseApplianceSlotGroupCalibrationDropFocus request.
/// </summary>
public class ChooseApplianceSlotGroupCalibrationDropFocusScopedRequest : ChooseApplianceSlotGroupCalibrationDropFocusRequest,
   IScopedRequest
{
   /// <summary>
   /// Creates a new request.
   /// </summary>
   /// <param name="calibrationId">
   /// The identifier of the calibration.
   /// </param>
   /// <param name="dropId">
   /// The identifier of the drop.
   /// </param>
   /// <param name="request">
   /// The base request.
   /// </param>
   /// <param name="customerId">
   /// The identifier of the customer that requests the calibration
   /// drop focus selection.
   /// </param>
   [SetsRequiredMembers]
   public ChooseApplianceSlotGroupCalibrationDropFocusScopedRequest(
      Guid calibrationId,
      Guid dropId,
      ChooseApplianceSlotGroupCalibrationDropFocusRequest request,
      Guid customerId
   )
   {
      // The calibration and drop identifiers are separate arguments; only the chosen focus comes
      // from request, which must not be null.
      CalibrationId = calibrationId;
      DropId = dropId;
      ChosenFocusZInMillimetres = request.ChosenFocusZInMillimetres;
      // customerId is the requesting customer and is never read from the request body.
      CustomerId = customerId;
   }

   /// <summary>
   /// The identifier of the calibration.
   /// </summary>
   public required Guid CalibrationId 
   {
      get;
      init;
   }

   /// <summary>
   /// The identifier of the drop.
   /// </summary>
   public required Guid DropId
   {
      get;
      init;
   }
   
   /// <summary>
   /// The identifier of the customer that requests the calibration drop
   /// focus selection.
   /// </summary>
   public required Guid CustomerId
   {
      get;
      init;
   }
}
