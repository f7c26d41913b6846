using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using AstinusWForms;
using AstinusWForms.Modelo;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Each test gets its own server stand-in on a free loopback port.
    /// </summary>
    public abstract class Prueba : IDisposable
    {
        protected readonly string url;
        protected readonly Servidor.Servidor servidor;

        protected Prueba()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            url = "http://127.0.0.1:" + ((IPEndPoint) l.LocalEndpoint).Port + "/";
            l.Stop();
            servidor = new Servidor.Servidor(url);
            servidor.Iniciar();
        }

        public void Dispose()
        {
            servidor.Parar();
        }

        /// <summary>Starts Principal as Program does, with a saved login.</summary>
        protected Principal Arranca(string usuario, string password)
        {
            Configuracion.SaveConfig(url, usuario, password);
            Principal p = new Principal();
            p.Show();
            return p;
        }

        protected static Hora Guarda(Hora hora)
        {
            ClienteHoras c = new ClienteHoras {hora = hora};
            Assert.True(c.Nuevo());
            c.Lista();
            c.Ultima();
            return c.hora;
        }

        protected static T Campo<T>(object o, string nombre)
        {
            return (T) o.GetType().GetField(nombre, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        protected static void Llama(object o, string metodo, params object[] args)
        {
            o.GetType().GetMethod(metodo, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);
        }

        /// <summary>
        /// Runs abre, which shows a T modally, and acts on that dialog once it is open.
        /// </summary>
        protected static void Dialogo<T>(Action abre, Action<T> accion) where T : Form
        {
            Exception fallo = null;
            bool abierto = false;
            Timer t = new Timer {Interval = 100};
            t.Tick += (s, e) =>
            {
                T f = Application.OpenForms.OfType<T>().FirstOrDefault(x => x.Visible);
                if (f == null) return;
                t.Dispose();
                abierto = true;
                // As a click, the action runs from a message of the dialog's loop, which looks for
                // the dialog's end after each one; under Mono a timer's tick is none.
                PaintEventHandler pinta = null;
                pinta = (o, a) =>
                {
                    f.Paint -= pinta;
                    try
                    {
                        accion(f);
                    }
                    catch (Exception ex)
                    {
                        fallo = ex;
                        f.Close();
                    }
                };
                f.Paint += pinta;
                f.Invalidate();
            };
            t.Start();
            abre();
            t.Dispose();
            Assert.True(abierto);
            if (fallo != null) throw fallo;
        }
    }
}
