using Elvelio.Tools.Generics.Data.Filters;
using JetBrains.Annotations;

namespace Elvelio.Appliances.Core.Filters
{
    [UsedImplicitly]
    public class ApplianceSlotsFilter : IFilter
    {
        /// <summary>
        /// Nullable members are optional; IdCollection also starts null, and IncludeRetired is a
        /// plain bool that cannot be left unset.
        /// </summary>
        public Guid? Id { get; init; }
        public Guid? SubjectId { get; init; }
        public Guid? ApplianceId { get; init; }
        public Guid? SlotGroupId { get; init; }
        public bool? IsAvailable { get; init; }

        /// <summary>
        /// Filters by a collection of slot id´s.
        /// </summary>
        public IEnumerable<Guid> IdCollection { get; init; }

        /// <summary>
        /// Defaults to false.
        /// </summary>
        public bool IncludeRetired { get; init; }
    }
}
