/*
 * Plain event that pairs updated appliance parameters with their appliance. It declares no scopes
 * or namespace, and GetSerialization stores the parameters and the appliance as two separate byte
 * arrays.
 */
using Elvelio.Tools.Communication;
using Elvelio.Tools.Serialization;
using System.Diagnostics.CodeAnalysis;

namespace Elvelio.Appliances.Core.Events
{
    public class ApplianceParametersExternalUpdatedEvent : IEvent
    {
        [SetsRequiredMembers]
        public ApplianceParametersExternalUpdatedEvent(ApplianceParameters parameters, Appliance appliance)
        {
            Parameters = parameters;
            Appliance = appliance;
        }

        public required ApplianceParameters Parameters { get; init; }
        public required Appliance Appliance { get; init; }

        public ISerialization GetSerialization()
        {
            return new ApplianceParametersExternalUpdatedEventSerialization()
            {
                Parameters = Parameters.SerializeToByteArray(),
                Appliance = Appliance.SerializeToByteArray()
            };
        }
    }
}
