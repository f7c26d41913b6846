/*
 * Holds process-wide mutable state in static fields (two strings, a Hora value and five flags) for
 * any code to share.
 */
namespace AstinusWForms.Modelo
{
    static class Estaticos
    {
        public static string userID;
        public static string NombreUsuario;
        public static Hora hora;
        public static bool mapa;
        public static bool geolocal;
        public static bool historial;
        public static bool escritorio;
        public static bool autoescritorio;
    }
}
