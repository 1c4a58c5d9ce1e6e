using JetBrains.Annotations;

namespace Elvelio.Appliances.Core.Filters
{
    [UsedImplicitly]
    public class FirmwaresFilter
    {
        public Guid? Id { get; init; } = null!;
        public ApplianceModelType? Model { get; init; } = null!;
        public string Version { get; init; } = null!;
    }
}
