/*
 * Describes a firmware build for one appliance model, and also a lighter reference that holds only
 * an id and version. Firmware and FirmwareSerialization copy the same seven properties into each
 * other, so GetSerialization followed by Deserialize yields an equal new Firmware.
 */
using System.Diagnostics.CodeAnalysis;
using Elvelio.Tools.Generics.Domain;
using Elvelio.Tools.Serialization;

namespace Elvelio.Appliances.Core;

public class Firmware : IEntity
{
    public required Guid Id { get; init; }

    public required Guid AssetId { get; init; }

    public required ApplianceModelType ApplianceModelType { get; init; }
    
    public required string Description { get; init; }

    public required string Version { get; init; }

    /// <summary>
    /// Not required, unlike the other properties, so an initializer that skips it leaves
    /// default(DateTime), which is DateTime.MinValue.
    /// </summary>
    public DateTime CreatedAt { get; init; }

    public DateTime UpdatedAt { get; init; }
    
    
    public ISerialization GetSerialization()
    {
        return new FirmwareSerialization
        {
            Id = this.Id,
            AssetId = this.AssetId,
            ApplianceModelType = this.ApplianceModelType,
            Description = this.Description,
            Version = this.Version,
            CreatedAt = this.CreatedAt,
            UpdatedAt = this.UpdatedAt
        };
    }
}

public class FirmwareSerialization : ISerialization<Firmware>
{
    public required Guid Id { get; init; }

    public required Guid AssetId { get; init; }

    public required ApplianceModelType ApplianceModelType { get; init; }

    public required string Description { get; init; }

    public required string Version { get; init; }

    public DateTime CreatedAt { get; init; }

    public DateTime UpdatedAt { get; init; }


    public ISerializableData Deserialize()
    {
        return new Firmware
        {
            Id = this.Id,
            AssetId = this.AssetId,
            ApplianceModelType = this.ApplianceModelType,
            Description = this.Description,
            Version = this.Version,
            CreatedAt = this.CreatedAt,
            UpdatedAt = this.UpdatedAt
        };
    }
}

public class FirmwareReference : SelfSerializableData
{
    /// <summary>
    /// Parameterless constructor leaves the required Id and Version to an object initializer, which
    /// the compiler then insists on.
    /// </summary>
    public FirmwareReference()
    {
    }

    /// <summary>
    /// SetsRequiredMembers tells the compiler this constructor fills Id and Version, so callers
    /// need no initializer.
    /// </summary>
    [SetsRequiredMembers]
    public FirmwareReference(Guid id, string version)
    {
        this.Id = id;
        this.Version = version;
    }

    public required Guid Id { get; init; }
    
    public required string Version { get; init; }
}
