/*
 * Builds one HttpClient from a DaoHttp.ConnectionSetup. The proxy mode selects no proxy, a fixed
 * proxy or the system proxy, the last two optionally with credentials, and cookie use follows the
 * constructor flag. The handler sends default credentials and has no timeout. It accepts a server
 * certificate only when the certificate validates without errors and the request host matches one
 * of the configured domains. Callers use the Client property after construction.
 */
namespace TalveLio.Common.DaoAdapter.http
{
    using System;
    using System.Net;
    using System.Net.Http;
    using System.Net.Security;
    using System.Security.Cryptography.X509Certificates;
    using System.Threading;

    public class RestClient
    {
        private DaoHttp.ConnectionSetup _ConnectionSetup;

        public RestClient(DaoHttp.ConnectionSetup setup, bool useCookie)
        {
            this._ConnectionSetup = setup;
            HttpClientHandler handler = new HttpClientHandler {
                UseCookies = useCookie
            };
            switch (this._ConnectionSetup.proxyMode)
            {
                case "0":
                    handler.UseProxy = false;
                    handler.Proxy = null;
                    break;

                case "1":
                {
                    handler.UseProxy = true;
                    UriBuilder builder = new UriBuilder(this._ConnectionSetup.proxySchema, this._ConnectionSetup.proxyHost, this._ConnectionSetup.proxyPort);
                    handler.Proxy = new WebProxy(builder.ToString());
                    break;
                }
                case "2":
                {
                    handler.UseProxy = true;
                    UriBuilder builder = new UriBuilder(this._ConnectionSetup.proxySchema, this._ConnectionSetup.proxyHost, this._ConnectionSetup.proxyPort);
                    handler.Proxy = new WebProxy(builder.ToString());
                    handler.Proxy.Credentials = new NetworkCredential(this._ConnectionSetup.proxyAccount, this._ConnectionSetup.proxyPassword);
                    break;
                }
                case "3":
                    handler.UseProxy = true;
                    handler.Proxy = WebRequest.GetSystemWebProxy();
                    break;

                case "4":
                    handler.UseProxy = true;
                    handler.Proxy = WebRequest.GetSystemWebProxy();
                    handler.Proxy.Credentials = new NetworkCredential(this._ConnectionSetup.proxyAccount, this._ConnectionSetup.proxyPassword);
                    break;
            }
            handler.UseDefaultCredentials = true;
            handler.ServerCertificateCustomValidationCallback = new Func<HttpRequestMessage, X509Certificate2, X509Chain, SslPolicyErrors, bool>(this.ServerCertificateCustomValidation);
            this.Client = new HttpClient(handler);
            // With an infinite timeout, a request waits until it finishes or the caller cancels
            // it.
            this.Client.Timeout = Timeout.InfiniteTimeSpan;
        }

        /// <summary>
        /// Runs during the TLS handshake. Any policy error rejects the certificate, and a valid
        /// certificate is still rejected unless the request host equals the host of one of the
        /// eight domain settings. Each setting is parsed on every call, so each must be an absolute
        /// URI or the Uri constructor throws.
        /// </summary>
        private bool ServerCertificateCustomValidation(HttpRequestMessage requestMessage, X509Certificate2 certificate, X509Chain chain, SslPolicyErrors sslErrors)
        {
            if (sslErrors != SslPolicyErrors.None)
            {
                return false;
            }
            string proHost = new Uri(this._ConnectionSetup.domain_pro).Host;
            string testHost = new Uri(this._ConnectionSetup.domain_test).Host;
            string devHost = new Uri(this._ConnectionSetup.domain_dev).Host;
            string localHost = new Uri(this._ConnectionSetup.domain_local).Host;
            string hproHost = new Uri(this._ConnectionSetup.domain_hpro).Host;
            string hlgwanHost = new Uri(this._ConnectionSetup.domain_hlgwan).Host;
            string hlgwanrevHost = new Uri(this._ConnectionSetup.domain_hlgwanrev).Host;
            string htestHost = new Uri(this._ConnectionSetup.domain_htest).Host;
            return (proHost.Equals(requestMessage.RequestUri.Host) || (hproHost.Equals(requestMessage.RequestUri.Host) || (hlgwanHost.Equals(requestMessage.RequestUri.Host) || (hlgwanrevHost.Equals(requestMessage.RequestUri.Host) || (testHost.Equals(requestMessage.RequestUri.Host) || (devHost.Equals(requestMessage.RequestUri.Host) || (localHost.Equals(requestMessage.RequestUri.Host) || htestHost.Equals(requestMessage.RequestUri.Host))))))));
        }

        /// <summary>
        /// Set once by the constructor, so the handler and its proxy settings stay fixed for the
        /// client's lifetime.
        /// </summary>
        public HttpClient Client { get; private set; }
    }
}
