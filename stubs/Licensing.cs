// Stand-in for the product's licence: it always answers "not licensed". Only a test's own call
// may set it licensed.
namespace Licensing
{
    public static class ProductLicense
    {
        public static bool IsLicensed { get; internal set; }
    }
}
