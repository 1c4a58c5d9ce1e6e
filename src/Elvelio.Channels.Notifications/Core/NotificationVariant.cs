/*
 * Success is declared first, so it has the value 0 and is the default variant.
 */
namespace Elvelio.Channels.Notifications.Core;

public enum NotificationVariant
{
    Success,
    Information,
    Warning,
    Danger,
    Critical
}
