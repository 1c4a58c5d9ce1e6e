/*
 * Makes a notification request both a set of notification properties and serializable data.
 */
namespace Elvelio.Channels.Notifications.Core;

public interface INotificationRequest : INotificationProperties, Tools.Serialization.ISerializableData
{
}
