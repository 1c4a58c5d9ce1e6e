/*
 * Supplies the identifier string that the custom enum format reads when building registration
 * prefixes.
 */
namespace Elvelio.Appliances.Core.Attributes
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SerialCodeIdentifierAttribute : Attribute
    {
        public SerialCodeIdentifierAttribute(string identifier)
        {
            this.Identifier = identifier;
        }

        public string Identifier
        {
            get;
        }
    }
}
