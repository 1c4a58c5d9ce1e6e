/*
 * Read-only view of a stored notification: its shared properties plus who viewed it and when.
 */
namespace Elvelio.Channels.Notifications.Core;

public interface INotification : Tools.Generics.Domain.IReadOnlyEntity, INotificationProperties, Tools.Serialization.ISerializableData
{
    public DateTime? ViewedAt { get; }

    public Guid? ViewedBy { get; }
}
