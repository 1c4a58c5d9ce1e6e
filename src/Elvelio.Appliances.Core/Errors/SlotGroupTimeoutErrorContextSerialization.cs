/*
 * Serialized form of a slot group timeout context, with the timeout stored as a plain number.
 */
using Elvelio.Tools.Serialization;

namespace Elvelio.Appliances.Core.Errors
{
    public class SlotGroupTimeoutErrorContextSerialization
        : ISerialization<SlotGroupTimeoutErrorContext>
    {
        public required Guid SlotGroup
        {
            get;
            init;
        }

        /// <summary>
        /// A millisecond count; Deserialize turns it back into a TimeSpan, so 1500 becomes 1.5
        /// seconds.
        /// </summary>
        public required double ReferenceTimeout
        {
            get;
            init;
        }

        public ISerializableData Deserialize()
        {
            return new SlotGroupTimeoutErrorContext
            {
                SlotGroup = this.SlotGroup,
                ReferenceTimeout = TimeSpan.FromMilliseconds(this.ReferenceTimeout),
            };
        }
    }
}
