/*
 * Answers SOAP requests for a JobStore. A request over https with a SOAP 1.2 content type is read
 * in the secure form: its action and message ID come from WS-Addressing headers, and it needs a
 * WS-Security timestamp and a user name token matching the constructor's pair. Any other request
 * is read as SOAP 1.1, with its action taken from the SOAPAction header. Dispatch requires the
 * body's first element to be named after the action's last segment, then either lists a code's
 * jobs or passes a JobData read by the data contract serializer to the store's Update. A
 * SoapFault, malformed XML or a serialization error becomes a fault sent with status 500, and
 * secure replies carry the reply action, a RelatesTo for the message ID and a timestamp that
 * expires five minutes after it is made.
 */
namespace Evmeria.Orpheus.Stubs.Regulator
{
    using System;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Text;
    using System.Threading.Tasks;
    using System.Xml;
    using System.Xml.Linq;
    using Evmeria.Orpheus.Regulator.ServiceReference.RepositoryService;
    using Microsoft.AspNetCore.Http;

    /// <summary>
    /// The SOAP side of the stand-in: SOAP 1.2 with WS-Addressing 1.0 and a WS-Security user name
    /// token on https, SOAP 1.1 with the SOAPAction header on http or https; document/literal wrapped
    /// messages of the repository contracts in the namespace http://tempuri.org/.
    /// </summary>
    internal sealed class SoapEndpoint
    {
        private static readonly XNamespace Soap12 = "http://www.w3.org/2003/05/soap-envelope";
        private static readonly XNamespace Soap11 = "http://schemas.xmlsoap.org/soap/envelope/";
        private static readonly XNamespace Wsa = "http://www.w3.org/2005/08/addressing";
        private static readonly XNamespace Wsse = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd";
        private static readonly XNamespace Wsu = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd";
        private static readonly XNamespace Tempuri = "http://tempuri.org/";

        private readonly JobStore store;
        private readonly string userName;
        private readonly string password;

        /// <summary>
        /// An endpoint serving a store and accepting one user name and password on the secure port.
        /// </summary>
        public SoapEndpoint(JobStore store, string userName, string password)
        {
            this.store = store;
            this.userName = userName;
            this.password = password;
        }

        /// <summary>
        /// Answers one SOAP request: the secure form for SOAP 1.2 on https, else the plain form.
        /// </summary>
        public async Task HandleAsync(HttpContext context)
        {
            bool secure = context.Request.IsHttps && context.Request.ContentType?.StartsWith("application/soap+xml") == true;
            XNamespace soap = secure ? SoapEndpoint.Soap12 : SoapEndpoint.Soap11;
            string messageId = null;
            string replyAction;
            XElement reply;
            try
            {
                XDocument request = await XDocument.LoadAsync(context.Request.Body, LoadOptions.None, context.RequestAborted);
                XElement header = request.Root.Element(soap + "Header");
                XElement body = request.Root.Element(soap + "Body")?.Elements().FirstOrDefault();
                string action;
                if (secure)
                {
                    action = header?.Element(SoapEndpoint.Wsa + "Action")?.Value;
                    messageId = header?.Element(SoapEndpoint.Wsa + "MessageID")?.Value;
                    this.CheckSecurity(header?.Element(SoapEndpoint.Wsse + "Security"));
                }
                else
                {
                    action = context.Request.Headers["SOAPAction"].ToString().Trim('"');
                }
                reply = this.Dispatch(action, body);
                replyAction = action + "Response";
                context.Response.StatusCode = 200;
            }
            catch (Exception e) when (e is SoapFault || e is XmlException || e is SerializationException)
            {
                SoapFault fault = e as SoapFault ?? new SoapFault(null, e.Message);
                reply = secure
                    ? new XElement(soap + "Fault",
                        new XElement(soap + "Code", new XElement(soap + "Value", "s:Sender"),
                            fault.SecurityCode == null ? null : new XElement(soap + "Subcode", new XElement(soap + "Value", new XAttribute(XNamespace.Xmlns + "o", SoapEndpoint.Wsse), "o:" + fault.SecurityCode))),
                        new XElement(soap + "Reason", new XElement(soap + "Text", new XAttribute(XNamespace.Xml + "lang", "en"), fault.Message)))
                    : new XElement(soap + "Fault",
                        new XElement("faultcode", "s:Client"),
                        new XElement("faultstring", new XAttribute(XNamespace.Xml + "lang", "en"), fault.Message));
                replyAction = "http://www.w3.org/2005/08/addressing/soap/fault";
                context.Response.StatusCode = 500;
                Console.WriteLine(string.Format("fault: {0}", fault.Message));
            }

            XElement envelope = new XElement(soap + "Envelope", new XAttribute(XNamespace.Xmlns + "s", soap));
            // The WCF client refuses a secure reply, a fault too, without a security header holding an
            // unexpired timestamp; an Action, when there is one, must be the operation's ReplyAction.
            if (secure)
            {
                DateTime now = DateTime.UtcNow;
                envelope.Add(new XAttribute(XNamespace.Xmlns + "a", SoapEndpoint.Wsa), new XAttribute(XNamespace.Xmlns + "u", SoapEndpoint.Wsu));
                envelope.Add(new XElement(soap + "Header",
                    new XElement(SoapEndpoint.Wsa + "Action", new XAttribute(soap + "mustUnderstand", "1"), replyAction),
                    messageId == null ? null : new XElement(SoapEndpoint.Wsa + "RelatesTo", messageId),
                    new XElement(SoapEndpoint.Wsse + "Security", new XAttribute(soap + "mustUnderstand", "1"), new XAttribute(XNamespace.Xmlns + "o", SoapEndpoint.Wsse),
                        new XElement(SoapEndpoint.Wsu + "Timestamp", new XAttribute(SoapEndpoint.Wsu + "Id", "_0"),
                            new XElement(SoapEndpoint.Wsu + "Created", now.ToString("yyyy-MM-ddTHH:mm:ss.fffZ", CultureInfo.InvariantCulture)),
                            new XElement(SoapEndpoint.Wsu + "Expires", now.AddMinutes(5).ToString("yyyy-MM-ddTHH:mm:ss.fffZ", CultureInfo.InvariantCulture))))));
            }
            envelope.Add(new XElement(soap + "Body", reply));

            using (MemoryStream buffer = new MemoryStream())
            {
                using (XmlWriter writer = XmlWriter.Create(buffer, new XmlWriterSettings { Encoding = new UTF8Encoding(false), OmitXmlDeclaration = true }))
                {
                    envelope.Save(writer);
                }
                context.Response.ContentType = secure ? "application/soap+xml; charset=utf-8" : "text/xml; charset=utf-8";
                await context.Response.Body.WriteAsync(buffer.ToArray(), context.RequestAborted);
            }
        }

        /// <summary>
        /// Checks the WS-Security header: a timestamp, and a user name token with the endpoint's pair.
        /// </summary>
        private void CheckSecurity(XElement security)
        {
            XElement token = security?.Element(SoapEndpoint.Wsse + "UsernameToken");
            if (security?.Element(SoapEndpoint.Wsu + "Timestamp") == null || token == null)
            {
                throw new SoapFault("InvalidSecurity", "The request has no WS-Security timestamp and user name token.");
            }
            if (token.Element(SoapEndpoint.Wsse + "Username")?.Value != this.userName || token.Element(SoapEndpoint.Wsse + "Password")?.Value != this.password)
            {
                throw new SoapFault("FailedAuthentication", "The user name or password is wrong.");
            }
        }

        /// <summary>
        /// Runs the operation an action names on the request's wrapper element and returns the response's wrapper element.
        /// </summary>
        private XElement Dispatch(string action, XElement request)
        {
            string operation = action?.Substring(action.LastIndexOf('/') + 1);
            if (request == null || request.Name != SoapEndpoint.Tempuri + operation)
            {
                throw new SoapFault(null, string.Format("The action '{0}' does not match the message '{1}'.", action, request?.Name));
            }

            XElement response = new XElement(SoapEndpoint.Tempuri + (operation + "Response"));
            switch (action)
            {
                case "http://tempuri.org/IRepositoryService/GetJob":
                    response.Add(SoapEndpoint.Serialize(operation + "Result", this.store.Jobs(request.Element(SoapEndpoint.Tempuri + "practiceCode")?.Value)));
                    break;
                case "http://tempuri.org/IRepositoryServiceCentral/GetCentralJobs":
                    response.Add(SoapEndpoint.Serialize(operation + "Result", this.store.Jobs(request.Element(SoapEndpoint.Tempuri + "orgCode")?.Value)));
                    break;
                case "http://tempuri.org/IRepositoryService/UpdateStatus":
                case "http://tempuri.org/IRepositoryServiceCentral/UpdateCentralStatus":
                    XElement jd = request.Element(SoapEndpoint.Tempuri + "jd") ?? throw new SoapFault(null, "The message has no job.");
                    using (XmlReader reader = jd.CreateReader())
                    {
                        this.store.Update((JobData)new DataContractSerializer(typeof(JobData), "jd", SoapEndpoint.Tempuri.NamespaceName).ReadObject(reader));
                    }
                    break;
                default:
                    throw new SoapFault(null, string.Format("The stand-in has no operation for the action '{0}'.", action));
            }
            return response;
        }

        /// <summary>
        /// Writes jobs with the data contract serializer as an element of the namespace http://tempuri.org/.
        /// </summary>
        private static XElement Serialize(string name, JobData[] jobs)
        {
            StringBuilder text = new StringBuilder();
            using (XmlWriter writer = XmlWriter.Create(text))
            {
                new DataContractSerializer(typeof(JobData[]), name, SoapEndpoint.Tempuri.NamespaceName).WriteObject(writer, jobs);
            }
            return XElement.Parse(text.ToString());
        }
    }

    /// <summary>
    /// A SOAP fault of the sender to answer with, with an optional WS-Security fault code.
    /// </summary>
    internal sealed class SoapFault : Exception
    {
        /// <summary>
        /// A fault with its reason.
        /// </summary>
        public SoapFault(string securityCode, string reason)
            : base(reason)
        {
            this.SecurityCode = securityCode;
        }

        public string SecurityCode { get; }
    }
}
