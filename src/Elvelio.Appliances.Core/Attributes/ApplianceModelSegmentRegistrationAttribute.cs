/*
 * Marks an ApplianceModelSegment member with the family it belongs to, which the type registration
 * attribute reads back to build the family part of its prefix.
 */
using System.Diagnostics.CodeAnalysis;

namespace Elvelio.Appliances.Core.Attributes
{
    [AttributeUsage(AttributeTargets.Field)]
    public class ApplianceModelSegmentRegistrationAttribute : Attribute
    {
        /// <summary>
        /// Lets a plain constructor call set the required Family, so the attribute can be applied
        /// with just a family argument.
        /// </summary>
        [SetsRequiredMembers]
        public ApplianceModelSegmentRegistrationAttribute(ApplianceModelFamily family)
        {
            this.Family = family;
        }

        /// <summary>
        /// The family the segment is registered under.
        /// </summary>
        public required ApplianceModelFamily Family
        {
            get;
            init;
        }
    }
}
