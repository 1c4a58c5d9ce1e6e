using Elvelio.Tools.Generics.Domain;
using Elvelio.Tools.Serialization;

namespace Elvelio.Appliances.Core.Calibration
{
    /// <summary>
    /// One drop within a calibration run: plan position -> mapped slide position ->
    /// expected-or-virgin outcome, with its XY window, contour vertices and - once the
    /// focus sweep has run - a Z span [<see cref="MinimumFocusZInMillimetres"/>,
    /// <see cref="MaximumFocusZInMillimetres"/>], the range slots on that drop are
    /// scanned between.
    /// </summary>
    public class ApplianceSlotGroupCalibrationDrop : IEntity
    {
        public required Guid Id
        {
            get;
            init;
        }

        /// <summary>
        /// The calibration run this drop belongs to.
        /// </summary>
        public required Guid CalibrationId
        {
            get;
            init;
        }

        /// <summary>
        /// Null for virgin drops (no slot involved).
        /// </summary>
        public required Guid? SlotId
        {
            get;
            init;
        }

        /// <summary>
        /// The drop's position in its calibration run, in plan order.
        /// </summary>
        public required int Index
        {
            get;
            init;
        }

        /// <summary>EXPECTED (planned for Slots) vs VIRGIN (free surface topology).</summary>
        public required ApplianceSlotGroupCalibrationDropOrigin Origin
        {
            get;
            init;
        }

        /// <summary>
        /// The four window bounds are stored exactly as given, and the centres below are derived
        /// from them, never stored.
        /// </summary>
        public required decimal MinimumXInMillimetres
        {
            get;
            init;
        }

        public required decimal MinimumYInMillimetres
        {
            get;
            init;
        }

        public required decimal MaximumXInMillimetres
        {
            get;
            init;
        }

        public required decimal MaximumYInMillimetres
        {
            get;
            init;
        }

        /// <summary>
        /// The vertices of the drop's contour.
        /// </summary>
        public required IReadOnlyList<ApplianceSlotGroupCalibrationPoint> Contour
        {
            get;
            init;
        }

        /// <summary>
        /// The drop's focal Z, as found by the focus sweep; null until it has run.
        /// </summary>
        public required decimal? FocusZInMillimetres
        {
            get;
            init;
        }

        /// <summary>
        /// Lower end of the drop's focus Z span; null until it has been established.
        /// </summary>
        public required decimal? MinimumFocusZInMillimetres
        {
            get;
            init;
        }

        /// <summary>
        /// See <see cref="MinimumFocusZInMillimetres"/>.
        /// </summary>
        public required decimal? MaximumFocusZInMillimetres
        {
            get;
            init;
        }

        /// <summary>
        /// The operator's choice in the calibration UI; null while
        /// <see cref="FocusZInMillimetres"/> still stands.
        /// </summary>
        public decimal? ChosenFocusZInMillimetres
        {
            get;
            init;
        }

        /// <summary>
        /// Neither this nor ChosenFocusZInMillimetres is required, so an initializer may leave both
        /// out and they default to null.
        /// </summary>
        public DateTime? FocusChosenAt
        {
            get;
            init;
        }

        public required DateTime CreatedAt
        {
            get;
            init;
        }

        public required DateTime UpdatedAt
        {
            get;
            init;
        }

        /// <summary>
        /// This is the midpoint of the X window; e.g. X from 10.2 to 11.0 gives 10.6. Decimal keeps
        /// the halving exact for such values.
        /// </summary>
        public decimal CentreXInMillimetres => (this.MinimumXInMillimetres + this.MaximumXInMillimetres) / 2;

        /// <summary>
        /// Same midpoint rule as for X; e.g. Y from 4 to 5 gives 4.5.
        /// </summary>
        public decimal CentreYInMillimetres => (this.MinimumYInMillimetres + this.MaximumYInMillimetres) / 2;

        /// <summary>
        /// Contour vertices are flattened to [x, y] arrays, the shape the serialization's
        /// Deserialize keeps; a null Contour stays null rather than throwing.
        /// </summary>
        public ISerialization GetSerialization()
        {
            return new ApplianceSlotGroupCalibrationDropSerialization
            {
                Id = this.Id,
                CalibrationId = this.CalibrationId,
                SlotId = this.SlotId,
                Index = this.Index,
                Origin = this.Origin,
                MinimumXInMillimetres = this.MinimumXInMillimetres,
                MinimumYInMillimetres = this.MinimumYInMillimetres,
                MaximumXInMillimetres = this.MaximumXInMillimetres,
                MaximumYInMillimetres = this.MaximumYInMillimetres,
                Contour = this.Contour?.Select(point => new decimal[] { point.XInMillimetres, point.YInMillimetres }).ToArray(),
                FocusZInMillimetres = this.FocusZInMillimetres,
                MinimumFocusZInMillimetres = this.MinimumFocusZInMillimetres,
                MaximumFocusZInMillimetres = this.MaximumFocusZInMillimetres,
                ChosenFocusZInMillimetres = this.ChosenFocusZInMillimetres,
                FocusChosenAt = this.FocusChosenAt,
                CreatedAt = this.CreatedAt,
                UpdatedAt = this.UpdatedAt,
            };
        }
    }
}
