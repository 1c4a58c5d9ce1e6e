/*
 * Criteria for firmwares by id, model and version. Version starts as null, and null! only silences
 * nullable warnings.
 */
using JetBrains.Annotations;

namespace Elvelio.Appliances.Core.Filters
{
    [UsedImplicitly]
    public class FirmwaresFilter
    {
        public Guid? Id { get; init; }
        public ApplianceModelType? Model { get; init; }
        public string Version { get; init; } = null!;
    }
}
