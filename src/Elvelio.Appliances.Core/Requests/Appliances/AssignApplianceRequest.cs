namespace Elvelio.Appliances.Core.Requests.Appliances;

/// <summary>
/// Defines the ownership of an appliance.
/// </summary>
public class AssignApplianceRequest
{
   /// <summary>
   /// The identifier of the appliance that is going to be edited.
   /// </summary>
   public required Guid ApplianceId
   {
      get;
      init;
   }
   
   /// <summary>
   /// The identifier of the customer that will have permission to manage
   /// the appliance. If this is the same as the identifier of the customer
   /// that requests the assignment, the appliance gets removed from the
   /// owner's appliances and the user becomes the owner of the appliance.
   /// Not allowed for appliances owned by the appliance manufacturer.
   /// </summary>
   public required Guid AssignedCustomerId
   {
      get;
      init;
   }
}

/// <summary>
/// Scoped request to update the ownership of an appliance.
/// Can only be called by a customer or an employee.
/// </summary>
public class AssignApplianceScopedRequest : AssignApplianceRequest, IScopedRequest
{
   /// <summary>
   /// Creates a new assign appliance request.
   /// </summary>
   /// <param name="request">
   /// The original request.
   /// </param>
   /// <param name="customerId">
   /// The identifier of the customer that assigns the appliance.
   /// </param>
   [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
   public AssignApplianceScopedRequest(AssignApplianceRequest request, Guid customerId)
   {
      // The assigning customer comes only from customerId; AssignedCustomerId, the target, is
      // copied from request.
      CustomerId = customerId;
      // request must not be null; reading its members would throw NullReferenceException.
      ApplianceId = request.ApplianceId;
      AssignedCustomerId = request.AssignedCustomerId;
   }
   
   /// <summary>
   /// The identifier of the customer that assigns the appliance.
   /// </summary>
   public required Guid CustomerId
   {
      get;
      init;
   } 
}
