using System;

namespace AstinusWForms.Modelo
{
    /// <summary>
    /// One record of the time-record server: an entry and, once the shift is closed, an exit.
    /// </summary>
    public class Hora
    {
        /// <summary>Null until the server has stored the record.</summary>
        public string id;
        public string user_id;
        public DateTime entrada;
        /// <summary>Null while the shift is open.</summary>
        public DateTime? salida;
    }
}
