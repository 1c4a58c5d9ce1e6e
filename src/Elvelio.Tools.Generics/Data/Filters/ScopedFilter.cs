/*
 * Pairs a base filter with an optional customer id, both init-only; the parameterless constructor
 * must be used with an object initializer that sets Filter, because Filter is required.
 */
using System.Diagnostics.CodeAnalysis;

namespace Elvelio.Tools.Generics.Data.Filters;

public class ScopedFilter<TBaseFilter>
    : IScopedFilter<TBaseFilter>
    where TBaseFilter : IFilter
{

    public ScopedFilter()
    {
    }

    /// <summary>
    /// SetsRequiredMembers lets callers use this constructor without an initializer, since it
    /// assigns Filter itself.
    /// </summary>
    [SetsRequiredMembers]
    public ScopedFilter(TBaseFilter filter, Guid? customerId)
    {
        Filter = filter;
        CustomerId = customerId;
    }

    public Guid? CustomerId { get; init; } = null;
    public required TBaseFilter Filter { get; init; } = default;
}

public interface IScopedFilter : IFilter
{
    Guid? CustomerId { get; }
}

public interface IScopedFilter<TBaseFilter> : IScopedFilter
    where TBaseFilter : IFilter
{
    TBaseFilter Filter { get; }
}
