/*
 * Bundles group, client, sub-client, user and service ids with Entorno. The ids are not nullable,
 * so any id left unset reads as zero.
 */
namespace NordeZa.Models.Dto.Dispositivo
{
    public class Dispositivo
    {
        public int IdGrupo { get; set; }
        public int IdCliente { get; set; }
        public int IdSubCliente { get; set; }
        public int IdUsuario { get; set; }
        public int IdServicioCliente { get; set; }
        public string Entorno { get; set; }
    }
}
