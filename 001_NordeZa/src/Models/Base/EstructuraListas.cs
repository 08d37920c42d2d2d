/*
 * Pairs a list type id and its description with one Lista item; the one-argument constructor sets
 * only IdTipoLista.
 */
namespace NordeZa.Models.Base
{
    public class EstructuraListas
    {
        #region Constructors

        public EstructuraListas() { }
        public EstructuraListas(int idTipoLista) => IdTipoLista = idTipoLista;

        #endregion

        #region Properties

        public int IdTipoLista { get; set; }
        public string DescripcionTipoLista { get; set; }
        public Lista Item { get; set; }

        #endregion
    }
}
