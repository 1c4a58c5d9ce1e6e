using System.Diagnostics.CodeAnalysis;

namespace Elvelio.Appliances.Core.Requests.SlotGroups;

/// <summary>
/// Request used to provision or update the slots for a physical carrier group.
/// </summary>
public class ProvisionApplianceSlotGroupSlotsRequest
{
   /// <summary>
   /// The desired slot count for the group.
   /// </summary>
   public required int SlotCount
   {
      get;
      init;
   }
   
   /// <summary>
   /// Optional procedure identifier associated with the request.
   /// </summary>
   public Guid? ProcedureId
   {
      get;
      init;
   }
}

/// <summary>
/// Scoped provision-slot-group request.
/// </summary>
public class ProvisionApplianceSlotGroupSlotsScopedRequest : ProvisionApplianceSlotGroupSlotsRequest, IScopedRequest
{
   /// <summary>
   /// Creates a new request.
   /// </summary>
   /// <param name="applianceSlotGroupId">
   /// The slot group identifier.
   /// </param>
   /// <param name="request">
   /// The base request.
   /// </param>
   /// <param name="customerId">
   /// The customer identifier.
   /// </param>
   [SetsRequiredMembers]
   public ProvisionApplianceSlotGroupSlotsScopedRequest(
      Guid applianceSlotGroupId,
      ProvisionApplianceSlotGroupSlotsRequest request,
      Guid customerId
   )
   {
      // SetsRequiredMembers turns off the compiler's required-member check. Every base member must
      // therefore be copied by hand here. A member added to the base request but not copied here
      // stays at its default value.
      ApplianceSlotGroupId = applianceSlotGroupId;
      SlotCount = request.SlotCount;
      ProcedureId = request.ProcedureId;
      // The base request carries no customer, so the customer always comes from the constructor
      // argument and never from the request.
      CustomerId = customerId;
   }
   
   /// <summary>
   /// The slot group identifier.
   /// </summary>
   public required Guid ApplianceSlotGroupId
   {
      get;
      init;
   }
   
   /// <summary>
   /// The customer identifier. Required by <see cref="IScopedRequest"/>.
   /// </summary>
   public required Guid CustomerId
   {
      get;
      init;
   } 
}
