namespace Elvelio.Appliances.Core.Requests.Firmwares;

/// <summary>
/// Request to create a new firmware.
/// </summary>
public class CreateFirmwareRequest
{
   /// <summary>
   /// The firmware model.
   /// </summary>
   public required ApplianceModelType Model
   {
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
    
   /// <summary>
   /// The firmware version.
   /// </summary>
   public required string Version
   {
      get;
      init;
   }
    
   /// <summary>
   /// The firmware type.
   /// </summary>
   public required string Type
   {
      get;
      init;
   }
   
   /// <summary>
   /// The firmware data to upload.
   /// </summary>
   public required byte[] File
   {
      // Required only forces the initializer to assign it. An empty array is not rejected here.
      get;
      init;
   }
}
