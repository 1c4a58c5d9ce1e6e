namespace Elvelio.Appliances.Core.Requests.Firmwares;

/// <summary>
/// Request to update an existing firmware.
/// </summary>
public class UpdateFirmwareRequest
{
   /// <summary>
   /// The firmware identifier.
   /// </summary>
   public required Guid Id
   {
      // Only the description can be changed through this request. Model, version, type and file
      // are not carried.
      get;
      init;
   }
   
   /// <summary>
   /// The firmware description.
   /// </summary>
   public required string Description
   {
      get;
      init;
   }
}
