namespace Elvelio.Appliances.Core.Requests.Appliances;

/// <summary>
/// Request to update an appliance.
/// </summary>
public class UpdateApplianceRequest : CreateApplianceRequest
{
   /// <summary>
   /// The identifier of the appliance.
   /// </summary>
   public required Guid Id
   {
      // Inherits the create request's required members, so an update must also resend Label,
      // PublicKey and Model.
      get;
      init;
   }
}

/// <summary>
/// Request to update an appliance. That is marked to be updated by a specific
/// customer.
/// </summary>
public class UpdateApplianceScopedRequest : UpdateApplianceRequest, IScopedRequest
{
   /// <summary>
   /// Creates a new scoped appliance request.
   /// </summary>
   public UpdateApplianceScopedRequest()
   {
      
   }
   
   /// <summary>
   /// Creates a new scoped appliance request from a base request and customer ID.
   /// </summary>
   /// <param name="baseRequest">
   /// The unscoped base request.
   /// </param>
   /// <param name="customerId">
   /// The customer ID.
   /// </param>
   [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
   public UpdateApplianceScopedRequest(UpdateApplianceRequest baseRequest, Guid customerId)
   {
      // Copies every member of CreateApplianceRequest plus Id; a member added to either base must
      // be added here too, or it is dropped.
      Id = baseRequest.Id;
      Label = baseRequest.Label;
      FirmwareId = baseRequest.FirmwareId;
      PublicKey = baseRequest.PublicKey;
      Model = baseRequest.Model;
      Layout = baseRequest.Layout;
      CustomerId = customerId;
   }

   /// <inheritdoc />
   public required Guid CustomerId
   {
      get;
      init;
   }
}
