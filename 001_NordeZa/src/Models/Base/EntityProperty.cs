/*
 * Every constant equals its own identifier through nameof, so renaming a constant also changes the
 * string sent as a property name. Because they are const, the values are copied into each assembly
 * that uses them at compile time, so a change only reaches callers that are rebuilt. The constants
 * are kept in ordinal order; IdUsuarioArchivado sorts before Idioma because capitals come before
 * lower case.
 */
namespace NordeZa.Models.Base
{
    /// <summary>
    /// Names of the entity properties whose changes the models raise.
    /// </summary>
    public static class EntityProperty
    {
        /// <summary>
        /// Any listener that compares a property name against a literal must use exactly this
        /// spelling, including its case.
        /// </summary>
        public const string Activo = nameof(Activo);
        public const string Archivado = nameof(Archivado);
        public const string Dorsal = nameof(Dorsal);
        public const string FechaActivacion = nameof(FechaActivacion);
        public const string FechaArchivado = nameof(FechaArchivado);
        public const string FechaCreacion = nameof(FechaCreacion);
        public const string FechaDesde = nameof(FechaDesde);
        public const string FechaHasta = nameof(FechaHasta);
        /// <summary>
        /// Several ids come in pairs, the plain name followed by the same name with Cliente, as
        /// with IdEquipo and IdEquipoCliente; the two members of a pair are separate names and are
        /// not interchangeable.
        /// </summary>
        public const string IdCliente = nameof(IdCliente);
        public const string IdDemarcacion = nameof(IdDemarcacion);
        public const string IdEquipo = nameof(IdEquipo);
        public const string IdEquipoCliente = nameof(IdEquipoCliente);
        public const string IdGrupo = nameof(IdGrupo);
        public const string IdJugador = nameof(IdJugador);
        public const string IdJugadorCliente = nameof(IdJugadorCliente);
        public const string IdModalidad = nameof(IdModalidad);
        public const string IdPais = nameof(IdPais);
        public const string IdPersona = nameof(IdPersona);
        public const string IdPersonaCliente = nameof(IdPersonaCliente);
        /// <summary>
        /// These four relation ids share the IdRelacion prefix and differ only in their tail, so
        /// they are easy to confuse when picking one.
        /// </summary>
        public const string IdRelacionJugadorEquipos = nameof(IdRelacionJugadorEquipos);
        public const string IdRelacionJugadorEquiposCliente = nameof(IdRelacionJugadorEquiposCliente);
        public const string IdRelacionJugadorNacionalidad = nameof(IdRelacionJugadorNacionalidad);
        public const string IdRelacionJugadorNacionalidadCliente = nameof(IdRelacionJugadorNacionalidadCliente);
        public const string IdRelacionPersonaNacionalidad = nameof(IdRelacionPersonaNacionalidad);
        public const string IdRelacionPersonaNacionalidadCliente = nameof(IdRelacionPersonaNacionalidadCliente);
        public const string IdServicio = nameof(IdServicio);
        public const string IdSubCliente = nameof(IdSubCliente);
        public const string IdUsuarioArchivado = nameof(IdUsuarioArchivado);
        public const string Idioma = nameof(Idioma);
        /// <summary>
        /// Language pairs use EN and ES suffixes and sort EN first, as with PaisEN and PaisES.
        /// </summary>
        public const string NacionalidadEN = nameof(NacionalidadEN);
        public const string NacionalidadES = nameof(NacionalidadES);
        public const string Nombre = nameof(Nombre);
        public const string Orden = nameof(Orden);
        public const string PaisEN = nameof(PaisEN);
        public const string PaisES = nameof(PaisES);
    }
}
