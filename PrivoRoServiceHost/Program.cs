using System;
using System.Configuration;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceModel.Web;
using System.Threading;
using PrivoRo.Services;

namespace PrivoRo.ServiceHost
{
    /// <summary>
    /// The start: hosts CMService at the address of the ServiceUrl setting, the media stand-in
    /// (stubs/MediaServer) at /media on its scheme, host and port, and waits.
    /// </summary>
    public class Program
    {
        public static void Main()
        {
            Uri _BaseUri = new Uri(ConfigurationManager.AppSettings["ServiceUrl"]);
            WebServiceHost _Host = new WebServiceHost(typeof(CMService), _BaseUri);
            WebHttpBinding _Binding = new WebHttpBinding { MaxReceivedMessageSize = 104857600, MaxBufferSize = 104857600 };
            _Binding.ReaderQuotas.MaxStringContentLength = 104857600;
            _Binding.ReaderQuotas.MaxArrayLength = 104857600;
            ServiceEndpoint _Endpoint = _Host.AddServiceEndpoint(typeof(ICMService), _Binding, "");
            _Endpoint.Behaviors.Add(new WebHttpBehavior());
            _Host.Open();
            Console.WriteLine("CMService listening at " + _BaseUri);
            Uri _MediaUri = new UriBuilder(_BaseUri.Scheme, _BaseUri.Host, _BaseUri.Port, "media").Uri;
            new WebServiceHost(typeof(MediaServer.MediaServer), _MediaUri).Open();
            Console.WriteLine("Media served at " + _MediaUri);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
