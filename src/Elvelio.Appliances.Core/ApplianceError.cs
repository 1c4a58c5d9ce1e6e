/*
 * Defines the appliance error entity, which links an error context to a customer and an appliance,
 * together with its serialization form. GetSerialization and Deserialize copy the three ids
 * unchanged. Only Context changes shape: it becomes a byte array on the way out and is read back
 * as ApplianceErrorContext on the way in.
 */
using Elvelio.Appliances.Core.Errors;
using Elvelio.Tools.Generics.Domain;
using Elvelio.Tools.Serialization;

namespace Elvelio.Appliances.Core;

public class ApplianceError : IEntity
{
    public required Guid Id { get; init; }

    public required Guid CustomerId { get; init; }

    public required Guid ApplianceId { get; init; }

    public required ApplianceErrorContext Context { get; init; }

    public ISerialization GetSerialization()
    {
        return new ApplianceErrorSerialization
        {
            Id = this.Id,
            CustomerId = this.CustomerId,
            ApplianceId = this.ApplianceId,
            Context = this.Context.SerializeToByteArray()
        };
    }
}

public class ApplianceErrorSerialization : ISerialization<ApplianceError>
{
    public required Guid Id { get; init; }

    public required Guid CustomerId { get; init; }

    public required Guid ApplianceId { get; init; }

    public required byte[] Context { get; init; }

    public ISerializableData Deserialize()
    {
        // Context is read back as the abstract ApplianceErrorContext, so the subtype that comes
        // out depends on the serialization library's Deserialize and the bytes it reads, not on
        // this code.
        return new ApplianceError
        {
            Id = this.Id,
            CustomerId = this.CustomerId,
            ApplianceId = this.ApplianceId,
            Context = this.Context.Deserialize<ApplianceErrorContext>()
        };
    }
}
