/*
 * Concrete model types, each registered against a model segment with a number, 1 for both here.
 */
using Elvelio.Appliances.Core.Attributes;

namespace Elvelio.Appliances.Core
{
    public enum ApplianceModelType
    {
        [ApplianceModelTypeRegistration(ApplianceModelSegment.Belravik, 1)]
        BelravikV1,
        [ApplianceModelTypeRegistration(ApplianceModelSegment.Line, 1)]
        LineV1
    }
}
