// Stand-in for the time-record server, which no registry serves: a small HTTP server that
// checks Basic credentials against usuarios.json beside it and keeps each user's records in
// memory. GET usuarios/login answers the user's data and permissions; GET horas lists the
// user's records, POST horas stores a new one and PUT horas/{id} replaces one of the user's.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;

namespace Servidor
{
    public class Servidor
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly JArray usuarios;
        private readonly Dictionary<string, List<JObject>> horas = new Dictionary<string, List<JObject>>();
        private int ultimoId = 0;

        public Servidor(string prefijo)
        {
            listener.Prefixes.Add(prefijo);
            usuarios = JArray.Parse(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "usuarios.json")));
        }

        public static void Main(string[] args)
        {
            Servidor s = new Servidor(args.Length > 0 ? args[0] : "http://127.0.0.1:8080/");
            s.Iniciar();
            Console.WriteLine("Servidor de registros escuchando en " + string.Join(" ", s.listener.Prefixes));
            Thread.Sleep(Timeout.Infinite);
        }

        public void Iniciar()
        {
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    try
                    {
                        Atiende(listener.GetContext());
                    }
                    catch (Exception) when (!listener.IsListening)
                    {
                    }
                }
            }) {IsBackground = true}.Start();
        }

        public void Parar()
        {
            listener.Close();
        }

        private void Atiende(HttpListenerContext ctx)
        {
            int estado = 200;
            JToken respuesta = null;
            JObject usuario = Autentica(ctx.Request.Headers["Authorization"]);
            string[] ruta = ctx.Request.Url.AbsolutePath.Trim('/').Split('/');
            string metodo = ctx.Request.HttpMethod;
            if (usuario == null)
            {
                estado = 401;
            }
            else if (metodo == "GET" && string.Join("/", ruta) == "usuarios/login")
            {
                respuesta = new JObject(usuario.Properties().Where(p => p.Name != "password"));
            }
            else if (ruta[0] == "horas")
            {
                string id = (string) usuario["id"];
                lock (horas)
                {
                    if (!horas.ContainsKey(id))
                    {
                        horas[id] = new List<JObject>();
                    }
                    List<JObject> lista = horas[id];
                    if (metodo == "GET" && ruta.Length == 1)
                    {
                        respuesta = new JArray(lista);
                    }
                    else
                    {
                        JObject hora = JObject.Parse(new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd());
                        hora["user_id"] = id;
                        int i = ruta.Length == 2 ? lista.FindIndex(h => (string) h["id"] == ruta[1]) : -1;
                        if (metodo == "POST" && ruta.Length == 1)
                        {
                            hora["id"] = (++ultimoId).ToString();
                            lista.Add(hora);
                            respuesta = hora;
                        }
                        else if (metodo == "PUT" && i >= 0)
                        {
                            hora["id"] = ruta[1];
                            lista[i] = hora;
                            respuesta = hora;
                        }
                        else
                        {
                            estado = 404;
                        }
                    }
                }
            }
            else
            {
                estado = 404;
            }

            ctx.Response.StatusCode = estado;
            ctx.Response.ContentType = "application/json";
            byte[] datos = Encoding.UTF8.GetBytes(respuesta == null ? "" : respuesta.ToString());
            ctx.Response.OutputStream.Write(datos, 0, datos.Length);
            ctx.Response.Close();
        }

        /// <summary>The user of usuarios.json whose name and password the Basic header carries.</summary>
        private JObject Autentica(string cabecera)
        {
            if (cabecera == null || !cabecera.StartsWith("Basic "))
            {
                return null;
            }
            string[] partes = Encoding.UTF8.GetString(Convert.FromBase64String(cabecera.Substring(6))).Split(new[] {':'}, 2);
            return usuarios.OfType<JObject>().FirstOrDefault(u =>
                (string) u["usuario"] == partes[0] && partes.Length == 2 && (string) u["password"] == partes[1]);
        }
    }
}
