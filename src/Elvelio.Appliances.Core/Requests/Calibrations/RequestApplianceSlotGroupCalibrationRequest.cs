using System.Diagnostics.CodeAnalysis;

namespace Elvelio.Appliances.Core.Requests.Calibrations;

/// <summary>
/// Request used to begin calibration for a previously provisioned slot group.
/// </summary>
public class RequestApplianceSlotGroupCalibrationRequest
{
   /// <summary>
   /// The slot group identifier.
   /// </summary>
   public required Guid SlotGroupId
   {
      get;
      init;
   }
   
   /// <summary>
   /// Optional procedure identifier associated with the group.
   /// </summary>
   public Guid? ProcedureId
   {
      // Null is passed through unchanged to the scoped request.
      get;
      init;
   }
}

/// <summary>
/// Scoped request-calibration request.
/// </summary>
public class RequestApplianceSlotGroupCalibrationScopedRequest : RequestApplianceSlotGroupCalibrationRequest,
   IScopedRequest
{
   /// <summary>
   /// Creates a new request.
   /// </summary>
   /// <param name="request">
   /// The base request.
   /// </param>
   /// <param name="customerId">
   /// The customer identifier.
   /// </param>
   [SetsRequiredMembers]
   public RequestApplianceSlotGroupCalibrationScopedRequest(
      RequestApplianceSlotGroupCalibrationRequest request,
      Guid customerId
   )
   {
      // request must not be null; SlotGroupId and ProcedureId are copied, and the customer comes
      // only from customerId.
      SlotGroupId = request.SlotGroupId;
      ProcedureId = request.ProcedureId;
      CustomerId = customerId;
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
