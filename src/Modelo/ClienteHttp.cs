using System;
using System.Net;
using System.Text;

namespace AstinusWForms.Modelo
{
    /// <summary>
    /// JSON over HTTP with Basic authentication against the time-record server.
    /// </summary>
    public abstract class ClienteHttp
    {
        private readonly string server;
        private readonly string autorizacion;

        protected ClienteHttp(string server, string user, string password)
        {
            this.server = server.TrimEnd('/') + "/";
            autorizacion = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(user + ":" + password));
        }

        /// <summary>
        /// The server's answer, or null when it refuses the request or can't be reached.
        /// </summary>
        protected string Pide(string metodo, string ruta, string cuerpo = null)
        {
            using (WebClient wc = new WebClient())
            {
                wc.Encoding = Encoding.UTF8;
                wc.Headers[HttpRequestHeader.Authorization] = autorizacion;
                wc.Headers[HttpRequestHeader.ContentType] = "application/json";
                try
                {
                    return cuerpo == null ? wc.DownloadString(server + ruta) : wc.UploadString(server + ruta, metodo, cuerpo);
                }
                catch (WebException)
                {
                    return null;
                }
            }
        }
    }
}
