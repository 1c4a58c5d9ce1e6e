using System.Diagnostics.CodeAnalysis;

namespace Elvelio.Appliances.Core.Requests.Appliances;

/// <summary>
/// Request to delete an appliance.
/// </summary>
public class DeleteApplianceRequest
{
   /// <summary>
   /// The identifier of the appliance.
   /// </summary>
   public required Guid Id
   {
      get;
      init;
   }
   
   /// <summary>
   /// Creates a new appliance request.
   /// </summary>
   /// <param name="id">
   /// The identifier of the appliance.
   /// </param>
   /// <param name="customerId">
   /// The identifier of the customer.
   /// </param>
   [SetsRequiredMembers]
   public DeleteApplianceRequest(Guid id, Guid customerId)
   {
      // Both identifiers are constructor arguments, so SetsRequiredMembers lets callers skip
      // setting the required members again.
      Id = id;
      CustomerId = customerId;
   }
   
   /// <summary>
   /// The identifier of the customer that requests the deletion of the appliance.
   /// </summary>
   public required Guid CustomerId
   {
      get;
      init;
   }
}
