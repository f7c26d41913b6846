/*
 * Checks a login on the server's usuarios/login route using the credentials given to the
 * constructor, not the saved ones. On success it copies the returned user fields into the static
 * Estaticos members.
 */
using Newtonsoft.Json.Linq;

namespace AstinusWForms.Modelo
{
    public class ClienteUsuarios : ClienteHttp
    {
        public ClienteUsuarios(string server, string user, string password) : base(server, user, password)
        {
        }

        /// <summary>
        /// True when the server accepts the credentials; the user's id, name and permissions
        /// then fill Estaticos.
        /// </summary>
        public bool TestLogin()
        {
            string respuesta = Pide("GET", "usuarios/login");
            if (respuesta == null)
            {
                return false;
            }
            // A missing id or nombre gives null and a missing flag gives false. A body that is not
            // a JSON object makes Parse throw instead of returning false.
            JObject u = JObject.Parse(respuesta);
            Estaticos.userID = u.Value<string>("id");
            Estaticos.NombreUsuario = u.Value<string>("nombre");
            Estaticos.mapa = u.Value<bool>("mapa");
            Estaticos.geolocal = u.Value<bool>("geolocal");
            Estaticos.historial = u.Value<bool>("historial");
            Estaticos.escritorio = u.Value<bool>("escritorio");
            Estaticos.autoescritorio = u.Value<bool>("autoescritorio");
            return true;
        }
    }
}
