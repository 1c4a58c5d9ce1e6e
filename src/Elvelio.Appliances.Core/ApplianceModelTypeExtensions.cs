/*
 * Reads model metadata from enum attributes through EnumsNET. Segment and version come from the
 * model's registration attribute, and the family comes from the registration attribute on that
 * segment. If a model or segment lacks its attribute, the null-forgiving access throws
 * NullReferenceException.
 */
using Elvelio.Appliances.Core.Attributes;
using EnumsNET;

namespace Elvelio.Appliances.Core
{
    public static class ApplianceModelTypeExtensions
    {
        public static ApplianceModelSegment GetSegment(this ApplianceModelType model) => GetRegistration(model).Segment;

        public static int GetVersion(this ApplianceModelType model) => GetRegistration(model).Version;

        public static ApplianceModelFamily GetFamily(this ApplianceModelType model) => model.GetSegment()
            .GetAttributes()!
            .Get<ApplianceModelSegmentRegistrationAttribute>()!.Family;

        private static ApplianceModelTypeRegistrationAttribute GetRegistration(ApplianceModelType model) => model
            .GetAttributes()!
            .Get<ApplianceModelTypeRegistrationAttribute>()!;
    }
}
