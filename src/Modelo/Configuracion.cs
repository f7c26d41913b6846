/*
 * Keeps the current login in the static Elemento and stores it in configuracion.xml beside the
 * program, as a Configuracion element with AServer, AUser and APassword children. ClienteHoras
 * reads Elemento when it is built, so LoadConfig or SaveConfig must run before it, or its fields
 * are null.
 */
using System;
using System.IO;
using System.Xml.Linq;

namespace AstinusWForms.Modelo
{
    public class ElementoConfiguracion
    {
        public string AServer;
        public string AUser;
        public string APassword;
    }

    /// <summary>
    /// The saved login: server address, user and password, in a small XML file in the program's
    /// folder.
    /// </summary>
    static class Configuracion
    {
        private static readonly string fichero = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "configuracion.xml");
        /// <summary>
        /// Replaced as a whole on each load or save; clients already built keep the values they
        /// copied.
        /// </summary>
        public static ElementoConfiguracion Elemento = new ElementoConfiguracion();

        /// <summary>False when there is no saved login.</summary>
        public static bool LoadConfig()
        {
            if (!File.Exists(fichero))
            {
                return false;
            }
            // A file that exists but is not well-formed XML throws here. A missing child element
            // casts to null rather than failing.
            XElement x = XElement.Load(fichero);
            Elemento = new ElementoConfiguracion
            {
                AServer = (string) x.Element("AServer"),
                AUser = (string) x.Element("AUser"),
                APassword = (string) x.Element("APassword")
            };
            return true;
        }

        public static void SaveConfig(string server, string user, string password)
        {
            // Updated before the file is written, so even if Save throws, the session goes on with
            // the new login.
            Elemento = new ElementoConfiguracion {AServer = server, AUser = user, APassword = password};
            new XElement("Configuracion", new XElement("AServer", server), new XElement("AUser", user),
                new XElement("APassword", password)).Save(fichero);
        }
    }
}
