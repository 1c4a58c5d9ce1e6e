/*
 * Extends the parameters criteria with an optional customer id for IScopedFilter. The second
 * constructor copies the id from a base filter, and a null base filter leaves Id null.
 */
using Elvelio.Tools.Generics.Data.Filters;
using JetBrains.Annotations;

namespace Elvelio.Appliances.Core.Filters
{
    [UsedImplicitly]
    public class ApplianceParametersScopedFilter : ApplianceParametersFilter, IScopedFilter
    {
        public ApplianceParametersScopedFilter(Guid? id = null, Guid? customerId = null)
        {
            Id = id;
            CustomerId = customerId;
        }

        public ApplianceParametersScopedFilter(ApplianceParametersFilter filter, Guid? customerId = null) : 
            this(filter?.Id, customerId)
        {
        }

        public Guid? CustomerId { get; init; }
    }
}
