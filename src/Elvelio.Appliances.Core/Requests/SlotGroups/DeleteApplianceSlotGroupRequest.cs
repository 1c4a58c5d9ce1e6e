using System.Diagnostics.CodeAnalysis;

namespace Elvelio.Appliances.Core.Requests.SlotGroups;

/// <summary>
/// Request used to delete an appliance slot group by identifier.
/// </summary>
public class DeleteApplianceSlotGroupRequest
{
   /// <summary>
   /// Creates a new request.
   /// </summary>
   /// <param name="applianceSlotGroupId">
   /// The slot group identifier.
   /// </param>
   /// <param name="customerId">
   /// The customer identifier.
   /// </param>
   [SetsRequiredMembers]
   public DeleteApplianceSlotGroupRequest(Guid applianceSlotGroupId, Guid customerId)
   {
      // Both identifiers arrive as constructor arguments, and SetsRequiredMembers spares callers
      // from setting the required members again in an initializer.
      ApplianceSlotGroupId = applianceSlotGroupId;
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
   /// The customer identifier.
   /// </summary>
   public required Guid CustomerId
   {
      get;
      init;
   } 
}
