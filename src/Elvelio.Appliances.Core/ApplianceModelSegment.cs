/*
 * Model segments, each tagged with a serial code identifier and registered under the model family
 * it belongs to.
 */
using Elvelio.Appliances.Core.Attributes;

namespace Elvelio.Appliances.Core
{
    public enum ApplianceModelSegment
    {
        /// <summary>
        /// Shares the PRS identifier with the Belravik family value.
        /// </summary>
        [SerialCodeIdentifier("PRS")]
        [ApplianceModelSegmentRegistration(ApplianceModelFamily.Belravik)]
        Belravik,
        [SerialCodeIdentifier("LIN")]
        [ApplianceModelSegmentRegistration(ApplianceModelFamily.Belravik)]
        Line
    }
}
