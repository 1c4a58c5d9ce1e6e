namespace Elvelio.Appliances.Core.Requests.Appliances;

/// <summary>
/// Defines an updated label of an appliance.
/// </summary>
public class RenameApplianceRequest
{
   /// <summary>
   /// The identifier of the appliance that is going to be edited.
   /// </summary>
   public required Guid Id
   {
      get;
      init;
   }
   
    /// <summary>
    /// The new label of the appliance.
    /// </summary>
    public required string Label
    {
        get;
        init;
    }
}

/// <summary>
/// Scoped request to update a label of an appliance. Can only be called
/// by a customer or an employee.
/// </summary>
public class RenameApplianceScopedRequest : RenameApplianceRequest, IScopedRequest
{
    /// <summary>
    /// Creates a new rename appliance request.
    /// </summary>
    /// <param name="request">
    /// The original request.
    /// </param>
    /// <param name="customerId">
    /// The identifier of the customer that edits the appliance.
    /// </param>
    [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
    public RenameApplianceScopedRequest(RenameApplianceRequest request, Guid customerId)
    {
        // request must not be null. Label is copied as given; it is not trimmed or checked for
        // emptiness here.
        Id = request.Id;
        Label = request.Label;
        // CustomerId comes only from customerId, so the base request has no way to name the
        // editing customer.
        CustomerId = customerId;
    }
    
    /// <summary>
    /// The identifier of the customer that edits the appliance.
    /// </summary>
    public required Guid CustomerId
    {
        get;
        init;
    } 
}
