/*
 * Serialized form of a calibration drop, holding its values as plain fields with the contour
 * flattened into [x, y] arrays. Deserialize rebuilds the drop by copying every scalar field as it
 * is and turning each contour entry into an ApplianceSlotGroupCalibrationPoint. The drop's centre
 * values are not stored here, because the entity recomputes them from the four bounds.
 */
using Elvelio.Tools.Serialization;

namespace Elvelio.Appliances.Core.Calibration
{
    public class ApplianceSlotGroupCalibrationDropSerialization
        : ISerialization<ApplianceSlotGroupCalibrationDrop>
    {
        public required Guid Id
        {
            get;
            init;
        }

        public required Guid CalibrationId
        {
            get;
            init;
        }

        /// <summary>
        /// Required but nullable, so it has to be set, and a null is carried through unchanged.
        /// </summary>
        public required Guid? SlotId
        {
            get;
            init;
        }

        public required int Index
        {
            get;
            init;
        }

        public required ApplianceSlotGroupCalibrationDropOrigin Origin
        {
            get;
            init;
        }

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
        /// Vertices are 2-element arrays (<c>[x, y]</c>); arity errors are just skip.
        /// </summary>
        public required decimal[][] Contour
        {
            get;
            init;
        }

        public required decimal? FocusZInMillimetres
        {
            get;
            init;
        }

        public required decimal? MinimumFocusZInMillimetres
        {
            get;
            init;
        }

        public required decimal? MaximumFocusZInMillimetres
        {
            get;
            init;
        }

        /// <summary>
        /// Not required, so leaving it unset rebuilds the drop with a null chosen focus and a null
        /// FocusChosenAt.
        /// </summary>
        public decimal? ChosenFocusZInMillimetres
        {
            get;
            init;
        }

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

        public ISerializableData Deserialize()
        {
            return new ApplianceSlotGroupCalibrationDrop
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
                Contour = this.Contour?
                    .Where(point => point.Length == 2)
                    .Select(point => new ApplianceSlotGroupCalibrationPoint(point[0], point[1]))
                    .ToList(),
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
