/*
 * Entity kinds a modal can open, with None as the zero value.
 */
namespace NordeZa.Enums
{
    public enum OpenTypeModal
    {
        None,
        Jugadores,
        Personas,
        Equipos,
        Plantillas,
        Eventos,
        Competiciones,
        EntidadesExternas
    }
}
