// Stand-in for the input validators of the product's shared UI library.
using System.Text.RegularExpressions;

namespace DSUtilities
{
    public static class RegularExpressionValidator
    {
        private static readonly Regex IPAddress = new Regex(
            @"^((25[0-5]|2[0-4]\d|1\d\d|[1-9]?\d)\.){3}(25[0-5]|2[0-4]\d|1\d\d|[1-9]?\d)$");

        private static readonly Regex DomainName = new Regex(
            @"^(?=.{1,253}$)([A-Za-z0-9]([A-Za-z0-9-]{0,61}[A-Za-z0-9])?)(\.[A-Za-z0-9]([A-Za-z0-9-]{0,61}[A-Za-z0-9])?)*$");

        public static bool IsIPAddressOrDomainNameValid(string value)
        {
            return !string.IsNullOrEmpty(value) &&
                (IPAddress.IsMatch(value) || (!Regex.IsMatch(value, @"^[\d.]+$") && DomainName.IsMatch(value)));
        }
    }
}
