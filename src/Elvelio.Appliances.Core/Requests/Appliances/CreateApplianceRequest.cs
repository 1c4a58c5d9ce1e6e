namespace Elvelio.Appliances.Core.Requests.Appliances;

using System.Diagnostics.CodeAnalysis;

/// <summary>
/// Request to create a new appliance.
/// </summary>
public class CreateApplianceRequest
{  
   /// <summary>
   /// The user-defined appliance label.
   /// </summary>
   public required string Label
   {
      get;
      init;
   }
   
   /// <summary>
   /// The firmware identifier to record with the appliance, if known.
   /// </summary>
   public Guid? FirmwareId
   {
      get;
      init;
   }
   
   /// <summary>
   /// The public key of the appliance, in PEM format.
   /// </summary>
   public required byte[] PublicKey
   {
      get;
      init;
   }
   
   /// <summary>
   /// The type of the appliance.
   /// </summary>
   public required ApplianceModelType Model
   {
      get;
      init;
   }

   /// <summary>
   /// The physical slot group layout of the appliance.
   /// </summary>
   public ApplianceSlotGroupLayout? Layout
   {
      // Defaults to BelravikGps when omitted from an initializer; an explicit null still overrides
      // it, since the type is nullable.
      get;
      init;
   } = ApplianceSlotGroupLayout.BelravikGps;
}

/// <summary>
/// Request to create a new appliance. That is marked to be created by a specific
/// customer.
/// </summary>
public class CreateApplianceScopedRequest : CreateApplianceRequest, IScopedRequest
{
   /// <summary>
   /// Creates a new scoped appliance request from a base request and customer ID.
   /// </summary>
   /// <param name="baseRequest">
   /// The unscoped base request.
   /// </param>
   /// <param name="customerId">
   /// The customer ID.
   /// </param>
   [SetsRequiredMembers]
   public CreateApplianceScopedRequest(CreateApplianceRequest baseRequest, Guid customerId)
   {
      Label = baseRequest.Label;
      FirmwareId = baseRequest.FirmwareId;
      // PublicKey is copied by reference, so both requests share the same array.
      PublicKey = baseRequest.PublicKey;
      Model = baseRequest.Model;
      // This assignment overwrites the BelravikGps default, so a null Layout in the base request
      // stays null.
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
