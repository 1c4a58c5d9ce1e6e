/*
 * Tags an enum field with a segment and a version and turns them into a registration prefix of the
 * form I{family}S{segment}V{version}. The segment and family identifiers come from
 * SerialCodeIdentifierAttribute on their enum members, and the family itself is looked up from the
 * segment's own registration attribute.
 */
using EnumsNET;

namespace Elvelio.Appliances.Core.Attributes
{
    [AttributeUsage(AttributeTargets.Field)]
    internal class ApplianceModelTypeRegistrationAttribute : Attribute
    {
        public ApplianceModelTypeRegistrationAttribute(ApplianceModelSegment segment, int version)
        {
            this.Segment = segment;
            this.Version = version;
        }

        public ApplianceModelSegment Segment
        {
            get;
        }

        public int Version
        {
            get;
        }

        /// <summary>
        /// If the segment lacks a registration attribute, or the family has no identifier, the
        /// chain ends in null and the part becomes empty.
        /// </summary>
        private string FamilyIdentifier => Enums
            .GetAttributes(this.Segment)?
            .Get<ApplianceModelSegmentRegistrationAttribute>()?.Family
            .AsString(ApplianceModelTypeRegistrationAttribute.IdentifierFormat)
            ?? string.Empty;

        private string SegmentIdentifier => this.Segment
            .AsString(ApplianceModelTypeRegistrationAttribute.IdentifierFormat)
            ?? string.Empty;

        public string GetRegistrationPrefix()
        {
            // Example: family identifier "A", segment identifier "B" and version 2 give "IASBV2".
            return $"I{this.FamilyIdentifier}S{this.SegmentIdentifier}V{this.Version}";
        }

        private static readonly EnumFormat IdentifierFormat = Enums.RegisterCustomEnumFormat(
            static member => member.Attributes.Get<SerialCodeIdentifierAttribute>()?.Identifier);
    }
}
