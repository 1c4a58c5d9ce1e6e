using System.Diagnostics.CodeAnalysis;

namespace Elvelio.Appliances.Core.Requests.Appliances;

/// <summary>
/// Defines a new physical slot group layout of an appliance.
/// </summary>
public class UpdateApplianceLayoutRequest
{
   /// <summary>
   /// The new layout of the appliance.
   /// </summary>
   public required ApplianceSlotGroupLayout Layout
   {
      // Non-nullable here, unlike CreateApplianceRequest.Layout, so an update always names a
      // layout.
      get;
      init;
   }
}

/// <summary>
/// Scoped request to update the physical slot group layout of an appliance. Can only
/// be called by a customer or an employee.
/// </summary>
public class UpdateApplianceLayoutScopedRequest : UpdateApplianceLayoutRequest, IScopedRequest
{
   /// <summary>
   /// Creates a new update appliance layout request.
   /// </summary>
   /// <param name="applianceId">
   /// The identifier of the appliance.
   /// </param>
   /// <param name="request">
   /// The original request.
   /// </param>
   /// <param name="customerId">
   /// The identifier of the customer that edits the appliance.
   /// </param>
   [SetsRequiredMembers]
   public UpdateApplianceLayoutScopedRequest(Guid applianceId, UpdateApplianceLayoutRequest request, Guid customerId)
   {
      // The appliance identifier is a separate argument, not part of request, so only Layout comes
      // from the base request.
      Id = applianceId;
      Layout = request.Layout;
      CustomerId = customerId;
   }
   
   /// <summary>
   /// The identifier of the appliance.
   /// </summary>
   public required Guid Id
   {
      // Declared only on the scoped type, so the unscoped request holds just the layout.
      get;
      init;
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
