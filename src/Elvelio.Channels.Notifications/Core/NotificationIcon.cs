/*
 * Empty is declared first, so it has the value 0 and is the default.
 */
namespace Elvelio.Channels.Notifications.Core;

public enum NotificationIcon
{
    Empty,
    VariantDefault,
    Entity,
}
