/*
 * Record sync states in four steps; Local is the zero value, so an unset state reads as Local.
 */
namespace NordeZa.Enums
{
    public enum EstadosRegistros
    {
        Local,
        EnvioPendiente,
        EnvioEnProceso,
        Enviado
    }
}
