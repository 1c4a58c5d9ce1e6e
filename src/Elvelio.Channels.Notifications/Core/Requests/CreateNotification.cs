namespace Elvelio.Channels.Notifications.Core.Requests;

#pragma warning disable IDE1006

public class CreateNotification
{
    [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
    public CreateNotification(INotificationRequest request)
    {
        Request = request;
    }

    public required INotificationRequest Request { get; init; }
}
#pragma warning restore IDE1006
