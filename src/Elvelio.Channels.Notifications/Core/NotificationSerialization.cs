/*
 * Serialized form of Notification, holding all twelve of its properties in the same types;
 * Deserialize builds a new Notification from them, mirroring Notification.GetSerialization in
 * reverse.
 */
namespace Elvelio.Channels.Notifications.Core;

public class NotificationSerialization : Tools.Serialization.ISerialization<Notification>
{
    public required Guid Id { get; init; }

    public required string Title { get; init; }

    public required string Message { get; init; }

    public required string Link { get; init; }

    public required Guid? AssetId { get; init; }

    public required Guid? UserId { get; init; }

    public required Guid CustomerId { get; init; }

    public required NotificationIcon Icon { get; init; }

    public required NotificationVariant Variant { get; init; }

    /// <summary>
    /// NotificationReadEvent routes by ViewedBy, so a copy that lost this value would give a read
    /// event with no scope.
    /// </summary>
    public required Guid? ViewedBy { get; init; }

    public required DateTime? ViewedAt { get; init; }

    public required DateTime CreatedAt { get; init; }

    public Tools.Serialization.ISerializableData Deserialize() => new Notification
    {
        Id = Id,
        Title = Title,
        Message = Message,
        Link = Link,
        AssetId = AssetId,
        CustomerId = CustomerId,
        UserId = UserId,
        Icon = Icon,
        Variant = Variant,
        ViewedBy = ViewedBy,
        ViewedAt = ViewedAt,
        CreatedAt = CreatedAt
    };
}
