/*
 * Filter values for notification queries, plus a scoped wrapper that pairs them with an optional
 * customer id through ScopedFilter.
 */
using Elvelio.Tools.Generics.Data.Filters;
using System.Diagnostics.CodeAnalysis;

namespace Elvelio.Channels.Notifications.Core.Filters;

public class NotificationsFilter : IFilter
{
    public Guid? Id { get; init; }

    public Guid? UserId { get; init; }

    public IEnumerable<Guid>? IdCollection { get; init; }

    public NotificationVariant? Variant { get; init; }
}

public class NotificationsScopedFilter : ScopedFilter<NotificationsFilter>
{
    public NotificationsScopedFilter() { }

    /// <summary>
    /// SetsRequiredMembers tells the compiler that this constructor sets any required members, so
    /// callers need no object initializer for them.
    /// </summary>
    [SetsRequiredMembers]
    public NotificationsScopedFilter(NotificationsFilter filter, Guid? customerId) : base(filter, customerId) { }
}
