/*
 * Transaction steps: start, finish or cancel; Iniciar is the zero value.
 */
namespace NordeZa.Enums
{
    public enum Transaccion
    {
        Iniciar,
        Finalizar,
        Cancelar
    }
}
