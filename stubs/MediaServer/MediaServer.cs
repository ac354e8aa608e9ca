// Stand-in for the CDN that served uploaded media: a GET for /media/<path> answers the bytes of
// <MediaFolder>/<path> (the folder where the business layer stores uploads), 404 when there is none.
using System.Configuration;
using System.IO;
using System.Net;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Web;

namespace MediaServer
{
    [ServiceContract]
    public class MediaServer
    {
        [OperationContract]
        [WebGet(UriTemplate = "{*path}")]
        public Stream GetMedia(string path)
        {
            string _File = Path.Combine(ConfigurationManager.AppSettings["MediaFolder"], path ?? "");
            if (!File.Exists(_File))
            {
                WebOperationContext.Current.OutgoingResponse.StatusCode = HttpStatusCode.NotFound;
                return null;
            }
            WebOperationContext.Current.OutgoingResponse.ContentType = MimeMapping.GetMimeMapping(_File);
            return File.OpenRead(_File);
        }
    }
}
