using System.Diagnostics.CodeAnalysis;
using Elvelio.Tools.Serialization;

namespace Elvelio.Appliances.Core.Errors
{
    /// <summary>
    /// The reference of a slot group stopped advancing for longer than the allowed timeout.
    /// </summary>
    public class SlotGroupTimeoutErrorContext : ApplianceErrorContext
    {
        /// <summary>
        /// Lets Deserialize build the context through an object initializer, which must then set
        /// every required member.
        /// </summary>
        public SlotGroupTimeoutErrorContext() { }

        [SetsRequiredMembers]
        public SlotGroupTimeoutErrorContext(Guid slotGroup, TimeSpan referenceTimeout)
        {
            this.SlotGroup = slotGroup;
            this.ReferenceTimeout = referenceTimeout;
        }

        public required Guid SlotGroup
        {
            get;
            init;
        }

        /// <summary>
        /// How long the reference had to sit still before this context was reported.
        /// </summary>
        public required TimeSpan ReferenceTimeout
        {
            get;
            init;
        }

        /// <summary>
        /// For example "SlotGroupTimeout (&lt;slot group id&gt;)", because base.Identifier is
        /// Type.ToString().
        /// </summary>
        public override string Identifier => $"{base.Identifier} ({this.SlotGroup})";

        public override ApplianceErrorContextType Type => ApplianceErrorContextType.SlotGroupTimeout;

        /// <summary>
        /// The timeout is written as total milliseconds in a double, so 90 seconds is stored as
        /// 90000.
        /// </summary>
        public override ISerialization GetSerialization()
        {
            return new SlotGroupTimeoutErrorContextSerialization
            {
                SlotGroup = this.SlotGroup,
                ReferenceTimeout = this.ReferenceTimeout.TotalMilliseconds,
            };
        }
    }
}
