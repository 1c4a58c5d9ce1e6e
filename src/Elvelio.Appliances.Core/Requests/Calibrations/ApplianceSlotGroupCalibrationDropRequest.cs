using Elvelio.Appliances.Core.Calibration;
using Elvelio.Tools.Serialization;

namespace Elvelio.Appliances.Core.Requests.Calibrations;

/// <summary>
/// A drop measured during appliance calibration.
/// </summary>
public class ApplianceSlotGroupCalibrationDropRequest : ISerializableData
{
   /// <summary>
   /// The zero-based drop index within one axis.
   /// </summary>
   public required int Index
   {
      // Nothing here rejects a negative index.
      get;
      init;
   }
   
   /// <summary>
   /// The drop origin.
   /// </summary>
   public required ApplianceSlotGroupCalibrationDropOrigin Origin
   {
      get;
      init;
   }
   
   /// <summary>
   /// The minimum X coordinate, in millimetres.
   /// </summary>
   public required decimal MinimumXInMillimetres
   {
      // Nothing here checks that a minimum is not above its maximum.
      get;
      init;
   }
   
   /// <summary>
   /// The minimum Y coordinate, in millimetres.
   /// </summary>
   public required decimal MinimumYInMillimetres
   {
      get;
      init;
   }
   
   /// <summary>
   /// The maximum X coordinate, in millimetres.
   /// </summary>
   public required decimal MaximumXInMillimetres
   {
      get;
      init;
   }

   /// <summary>
   /// The maximum Y coordinate, in millimetres.
   /// </summary>
   public required decimal MaximumYInMillimetres
   {
      get;
      init;
   }

   /// <summary>
   /// The optical contour around the drop.
   /// </summary>
   public decimal[][]? Contour
   {
      // Only the reference is assigned, so the serialization shares these arrays with this
      // request. Nothing here enforces the length of each inner array.
      get;
      init;
   }

   /// <summary>
   /// The focused position of the drop, in millimetres.
   /// </summary>
   public decimal? FocusZInMillimetres
   {
      get;
      init;
   }

   /// <summary>
   /// The lower node of the focused position confidence interval, in millimetres.
   /// </summary>
   public decimal? MinimumFocusZInMillimetres
   {
      // The three focus values are independent nullables. Nothing here requires that they are set
      // together or that they stay in order.
      get;
      init;
   }

   /// <summary>
   /// The upper node of the focused position confidence interval, in millimetres.
   /// </summary>
   public decimal? MaximumFocusZInMillimetres
   {
      get;
      init;
   }
   
   /// <summary>
   /// An optional slot association.
   /// </summary>
   public Guid? SlotId
   {
      get;
      init;
   }

   /// <inheritdoc />
   public ISerialization GetSerialization()
   {
      // Copies each property one to one. A property added here must also be added to the
      // serialization type and its Deserialize, or a round trip drops it.
      return new ApplianceSlotGroupCalibrationDropRequestSerialization
      {
         Index = Index,
         Origin = Origin,
         MinimumXInMillimetres = MinimumXInMillimetres,
         MinimumYInMillimetres = MinimumYInMillimetres,
         MaximumXInMillimetres = MaximumXInMillimetres,
         MaximumYInMillimetres = MaximumYInMillimetres,
         Contour = Contour,
         FocusZInMillimetres = FocusZInMillimetres,
         MinimumFocusZInMillimetres = MinimumFocusZInMillimetres,
         MaximumFocusZInMillimetres = MaximumFocusZInMillimetres,
         SlotId = SlotId
      };
   }
}
