/*
 * Properties shared by stored notifications through INotification; NotificationRequest declares
 * the same eight members as well.
 */
namespace Elvelio.Channels.Notifications.Core;

public interface INotificationProperties
{
    public string Title { get; }

    public string Message { get; }

    public string Link { get; }

    public Guid CustomerId { get; }

    public Guid? AssetId { get; }

    public Guid? UserId { get; }

    public NotificationIcon Icon { get; }

    public NotificationVariant Variant { get; }
}
