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
            this.Client.Timeout = Timeout.InfiniteTimeSpan;
        }

        private bool ServerCertificateCustomValidation(HttpRequestMessage requestMessage, X509Certificate2 certificate, X509Chain chain, SslPolicyErrors sslErrors)
        {
            if (sslErrors != SslPolicyErrors.None)
            {
                return false;
            }
            string host = new Uri(this._ConnectionSetup.domain_pro).Host;
            string str2 = new Uri(this._ConnectionSetup.domain_test).Host;
            string str3 = new Uri(this._ConnectionSetup.domain_dev).Host;
            string str4 = new Uri(this._ConnectionSetup.domain_local).Host;
            string str5 = new Uri(this._ConnectionSetup.domain_hpro).Host;
            string str6 = new Uri(this._ConnectionSetup.domain_hlgwan).Host;
            string str7 = new Uri(this._ConnectionSetup.domain_hlgwanrev).Host;
            string str8 = new Uri(this._ConnectionSetup.domain_htest).Host;
            return (host.Equals(requestMessage.RequestUri.Host) || (str5.Equals(requestMessage.RequestUri.Host) || (str6.Equals(requestMessage.RequestUri.Host) || (str7.Equals(requestMessage.RequestUri.Host) || (str2.Equals(requestMessage.RequestUri.Host) || (str3.Equals(requestMessage.RequestUri.Host) || (str4.Equals(requestMessage.RequestUri.Host) || str8.Equals(requestMessage.RequestUri.Host))))))));
        }

        public HttpClient Client { get; private set; }
    }
}
