/*
 * Serialized form of NotificationRequest with the same eight properties; Deserialize copies them
 * back, one by one, into a new NotificationRequest.
 */
namespace Elvelio.Channels.Notifications.Core;

public class NotificationRequestSerialization : Tools.Serialization.ISerialization<NotificationRequest>
{
    public required string Title { get; init; }

    public required string Message { get; init; }

    public required string Link { get; init; }

    public required Guid CustomerId { get; init; }

    public required Guid? AssetId { get; init; }

    public required Guid? UserId { get; init; }

    public required NotificationIcon Icon { get; init; }

    public required NotificationVariant Variant { get; init; }

    /// <summary>
    /// Every property is required on both sides, so a property declared in both classes but missing
    /// from either initializer fails to compile instead of silently dropping data.
    /// </summary>
    public Tools.Serialization.ISerializableData Deserialize() => new NotificationRequest
    {
        Title = Title,
        Message = Message,
        Link = Link,
        CustomerId = CustomerId,
        AssetId = AssetId,
        UserId = UserId,
        Icon = Icon,
        Variant = Variant
    };
}
