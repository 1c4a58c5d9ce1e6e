/*
 * Carries the customer and appliance ids of an appliance error as serializable data.
 * GetSerialization and Deserialize copy both ids between the notification and its serialization
 * form, and each call builds a new object. Unlike ApplianceError, it implements ISerializableData
 * rather than IEntity and has no Id of its own.
 */
using Elvelio.Tools.Serialization;

namespace Elvelio.Appliances.Core;

public class ApplianceErrorNotification : ISerializableData
{
    public required Guid CustomerId { get; init; }

    public required Guid ApplianceId { get; init; }

    public ISerialization GetSerialization()
    {
        return new ApplianceErrorNotificationSerialization
        {
            CustomerId = this.CustomerId,
            ApplianceId = this.ApplianceId
        };
    }
}

public class ApplianceErrorNotificationSerialization : ISerialization<ApplianceErrorNotification>
{
    public required Guid CustomerId { get; init; }

    public required Guid ApplianceId { get; init; }

    public ISerializableData Deserialize()
    {
        return new ApplianceErrorNotification
        {
            CustomerId = this.CustomerId,
            ApplianceId = this.ApplianceId
        };
    }
}
