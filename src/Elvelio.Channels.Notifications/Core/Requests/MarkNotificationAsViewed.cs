/*
 * Request to mark notifications as viewed by one user within one customer.
 */
namespace Elvelio.Channels.Notifications.Core.Requests;

public class MarkNotificationAsViewed
{
    [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
    public MarkNotificationAsViewed(Guid userId, Guid customerId, IEnumerable<Guid> notificationIdCollection)
    {
        UserId = userId;
        CustomerId = customerId;
        // The sequence is stored as given, not copied, so a lazy source is enumerated again each
        // time a consumer reads it.
        NotificationIdCollection = notificationIdCollection;
    }
    public required Guid UserId { get; init; }

    public required Guid CustomerId { get; init; }

    public required IEnumerable<Guid> NotificationIdCollection { get; init; }
}
