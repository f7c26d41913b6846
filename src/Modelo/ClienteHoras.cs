using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace AstinusWForms.Modelo
{
    /// <summary>
    /// The signed-in user's records, with the saved Configuracion.
    /// </summary>
    public class ClienteHoras : ClienteHttp
    {
        public List<Hora> horas = new List<Hora>();
        public Hora hora;

        public ClienteHoras() : base(Configuracion.Elemento.AServer, Configuracion.Elemento.AUser, Configuracion.Elemento.APassword)
        {
        }

        /// <summary>
        /// Loads the user's records into horas; when the server can't be reached the last list
        /// stays.
        /// </summary>
        public void Lista()
        {
            string respuesta = Pide("GET", "horas");
            if (respuesta != null)
            {
                horas = JsonConvert.DeserializeObject<List<Hora>>(respuesta);
            }
        }

        /// <summary>
        /// The latest record of the list that Lista loaded, by entrada, or a new empty Hora.
        /// </summary>
        public void Ultima()
        {
            hora = horas.OrderBy(h => h.entrada).LastOrDefault() ?? new Hora();
        }

        /// <summary>
        /// Stores hora as a new record when its id is null, else replaces the record with that
        /// id. False when the server can't be reached.
        /// </summary>
        public bool Nuevo()
        {
            string cuerpo = JsonConvert.SerializeObject(hora);
            return (hora.id == null ? Pide("POST", "horas", cuerpo) : Pide("PUT", "horas/" + hora.id, cuerpo)) != null;
        }
    }
}
