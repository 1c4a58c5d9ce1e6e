namespace Elvelio.Appliances.Core.Requests.SlotGroups;

/// <summary>
/// Request to create a new appliance slot group.
/// </summary>
public class CreateApplianceSlotGroupRequest
{
   /// <summary>
   /// The appliance this slot group belongs to.
   /// </summary>
   public required Guid ApplianceId
   {
      get;
      init;
   }
   
   /// <summary>
   /// The zero-based physical position of this slot group within the appliance.
   /// </summary>
   public required int Index
   {
      // The int type admits negative values; this class does not limit the range.
      get;
      init;
   }
   
   /// <summary>
   /// The human-readable label for the group.
   /// </summary>
   public required string Label
   {
      get;
      init;
   }
}

/// <summary>
/// Scoped request wrapper used when creating a slot group on behalf of an authenticated customer.
/// </summary>
public class CreateApplianceSlotGroupScopedRequest : CreateApplianceSlotGroupRequest, IScopedRequest
{
   /// <summary>
   /// Creates a scoped request for the specified customer.
   /// </summary>
   /// <param name="request">The create request.</param>
   /// <param name="customerId">The customer identifier used for authorization and routing.</param>
   [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
   public CreateApplianceSlotGroupScopedRequest(
      CreateApplianceSlotGroupRequest request,
      Guid customerId
   )
   {
      // customerId comes from the argument, not from request; request must not be null, since its
      // members are read directly.
      CustomerId = customerId;
      Index = request.Index;
      // Label is copied as given, with no trimming.
      Label = request.Label;
      ApplianceId = request.ApplianceId;
   }
   
   /// <summary>
   /// The customer who owns both the target appliance and the new slot group.
   /// </summary>
   public required Guid CustomerId
   {
      get;
      init;
   } 
}
