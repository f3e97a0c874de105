// Stand-in for the update web service, which can't be had here. It answers the SOAP 1.1 call
// IsThereAnyUpdatebyPlatform from catalog.xml and serves the installers in files/.
namespace UpdateServer
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Text;
    using System.Threading;
    using System.Xml.Linq;

    public class StubServer : IDisposable
    {
        private const string IsThereAnyUpdatebyPlatformAction = "http://updates.example/webservices/IsThereAnyUpdatebyPlatform";
        private static readonly XNamespace soap = "http://schemas.xmlsoap.org/soap/envelope/";
        private static readonly XNamespace service = "http://updates.example/webservices";

        private readonly HttpListener listener = new HttpListener();
        private readonly string folder;

        /// <param name="prefix">The address it listens on, such as http://localhost:8731/.</param>
        /// <param name="folder">The folder that holds catalog.xml and files/.</param>
        public StubServer(string prefix, string folder)
        {
            listener.Prefixes.Add(prefix);
            this.folder = folder;
        }

        public void Start()
        {
            listener.Start();
            new Thread(Listen) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            listener.Close();
        }

        private void Listen()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return; // closed
                }

                using (var response = context.Response)
                {
                    Answer(context.Request, response);
                }
            }
        }

        private void Answer(HttpListenerRequest request, HttpListenerResponse response)
        {
            var path = request.Url.AbsolutePath;
            if (request.HttpMethod == "GET" && path.Contains("/files/"))
            {
                var file = Path.Combine(folder, "files", Path.GetFileName(path));
                if (!File.Exists(file))
                {
                    response.StatusCode = 404;
                    return;
                }

                response.ContentType = "application/octet-stream";
                Write(response, File.ReadAllBytes(file));
            }
            else if (request.HttpMethod == "POST" && path.EndsWith("/CommandCenterService.asmx", StringComparison.OrdinalIgnoreCase))
            {
                XElement body;
                try
                {
                    body = IsThereAnyUpdatebyPlatform(request);
                }
                catch (Exception e)
                {
                    response.StatusCode = 500;
                    body = new XElement(soap + "Fault", new XElement("faultcode", "soap:Client"), new XElement("faultstring", e.Message));
                }

                var envelope = new XElement(soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", soap), new XElement(soap + "Body", body));
                response.ContentType = "text/xml; charset=utf-8";
                Write(response, Encoding.UTF8.GetBytes(envelope.ToString(SaveOptions.DisableFormatting)));
            }
            else
            {
                response.StatusCode = 404;
            }
        }

        /// <summary>
        /// The response holds a result only when the catalog has a newer version for the application and model.
        /// </summary>
        private XElement IsThereAnyUpdatebyPlatform(HttpListenerRequest request)
        {
            if ((request.Headers["SOAPAction"] ?? string.Empty).Trim('"') != IsThereAnyUpdatebyPlatformAction)
            {
                throw new InvalidDataException("Unknown SOAP action: " + request.Headers["SOAPAction"]);
            }

            var info = XDocument.Load(request.InputStream).Descendants().First(x => x.Name.LocalName == "currentVersionInfo");
            Func<string, string> field = name => (string)info.Elements().FirstOrDefault(x => x.Name.LocalName == name);
            var applicationName = field("ApplicationName");
            var version = new Version(field("VersionNumber"));
            var model = field("SystemModel");
            Console.WriteLine("IsThereAnyUpdatebyPlatform: {0} {1}, model {2}, culture {3}, platform {4}",
                              applicationName, version, model, field("Culture"), field("Platform"));

            var entry = XDocument.Load(Path.Combine(folder, "catalog.xml")).Root.Elements("application")
                .FirstOrDefault(x => (string)x.Attribute("name") == applicationName
                                     && ((string)x.Attribute("model") == "All" || (string)x.Attribute("model") == model));
            var result = new XElement(service + "IsThereAnyUpdatebyPlatformResponse");
            if (entry != null && new Version((string)entry.Attribute("version")) > version)
            {
                result.Add(new XElement(service + "IsThereAnyUpdatebyPlatformResult",
                    new XElement(service + "ApplicationName", applicationName),
                    new XElement(service + "HttpVersionLocation", new Uri(request.Url, "files/" + (string)entry.Attribute("installer"))),
                    new XElement(service + "SystemModel", (string)entry.Attribute("model")),
                    new XElement(service + "ReleaseNotes", entry.Value.Trim()),
                    new XElement(service + "VersionNumber", (string)entry.Attribute("version"))));
            }

            return result;
        }

        private static void Write(HttpListenerResponse response, byte[] bytes)
        {
            response.ContentLength64 = bytes.Length;
            response.OutputStream.Write(bytes, 0, bytes.Length);
        }
    }
}
