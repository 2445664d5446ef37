// Stand-in for the proxy settings of the product's shared UI library.
namespace DSUtilities.Controls
{
    public enum ProxyProtocol
    {
        None,
        SocksV4,
        SocksV5
    }

    public class ProxySettings
    {
        public ProxyProtocol ProxyProtocol { get; set; }

        public string Host { get; set; } = string.Empty;

        public int Port { get; set; } = 1080;

        public bool AuthenticationRequired { get; set; }

        public string UserName { get; set; } = string.Empty;

        public string Password { get; set; } = string.Empty;
    }
}
