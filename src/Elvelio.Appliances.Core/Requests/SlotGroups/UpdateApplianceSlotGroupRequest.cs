namespace Elvelio.Appliances.Core.Requests.SlotGroups;

/// <summary>
/// Request to update an existing appliance slot group.
/// </summary>
public class UpdateApplianceSlotGroupRequest : CreateApplianceSlotGroupRequest
{
   /// <summary>
   /// The identifier of the slot group to update.
   /// </summary>
   public required Guid Id
   {
      get;
      init;
   }
}

/// <summary>
/// Scoped request wrapper used when updating a slot group on behalf of an authenticated customer.
/// </summary>
public class UpdateApplianceSlotGroupScopedRequest : UpdateApplianceSlotGroupRequest, IScopedRequest
{
   /// <summary>
   /// Creates a scoped request for the specified customer.
   /// </summary>
   /// <param name="request">The update request.</param>
   /// <param name="customerId">The customer identifier used for authorization and routing.</param>
   [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
   public UpdateApplianceSlotGroupScopedRequest(
      UpdateApplianceSlotGroupRequest request,
      Guid customerId
   )
   {
      // SetsRequiredMembers disables the compiler check. This copy must list every member of this
      // request and of CreateApplianceSlotGroupRequest, and any member left out keeps its default
      // value without warning.
      CustomerId = customerId;
      Id = request.Id;
      Index = request.Index;
      Label = request.Label;
      ApplianceId = request.ApplianceId;
   }
   
   /// <summary>
   /// The customer who owns both the target appliance and the slot group being updated.
   /// </summary>
   public required Guid CustomerId
   {
      get;
      init;
   } 
}
