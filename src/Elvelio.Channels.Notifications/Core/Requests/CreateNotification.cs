/*
 * Request message to create a notification, wrapping the INotificationRequest that describes it.
 */
namespace Elvelio.Channels.Notifications.Core.Requests;

public class CreateNotification
{
    [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
    public CreateNotification(INotificationRequest request)
    {
        Request = request;
    }

    public required INotificationRequest Request { get; init; }
}
