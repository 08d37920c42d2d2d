using System;

namespace NordeZa.Models.Dto.Cliente
{
    /// <summary>
    /// Se corresponde con la tabla Cliente
    /// </summary>
    public class Cliente
    {
        /// <summary>
        /// Se corresponde con el campo idCliente de la tabla Cliente
        /// </summary>
        public System.Nullable<int> IdCliente { get; set; }
        /// <summary>
        /// Se corresponde con el campo alias de la tabla Cliente
        /// </summary>
        public string Alias { get; set; }
        /// <summary>
        /// Se corresponde con el campo amplioDir de la tabla Cliente
        /// </summary>
        public string AmpliDir { get; set; }
        /// <summary>
        /// Se corresponde con el campo claveP de la tabla Cliente
        /// </summary>
        public string ClavePri { get; set; }
        /// <summary>
        /// Se corresponde con el campo CP de la tabla Cliente
        /// </summary>
        public string CodigoPostal { get; set; }
        /// <summary>
        /// Se corresponde con el campo dirFiscal de la tabla Cliente
        /// </summary>
        public string DirFiscal { get; set; }
        /// <summary>
        /// Se corresponde con el campo email de la tabla Cliente
        /// </summary>
        public string Email { get; set; }
        /// <summary>
        /// Se corresponde con el campo esHolding de la tabla Cliente
        /// </summary>
        public string EsHolding { get; set; }
        /// <summary>
        /// Se corresponde con el campo estado de la tabla Cliente
        /// </summary>
        public string Estado { get; set; }
        /// <summary>
        /// Se corresponde con el campo fechaEstado de la tabla Cliente
        /// </summary>
        public string FechaEstado { get; set; }
        /// <summary>
        /// Se corresponde con el campo idFichero de la tabla Cliente
        /// </summary>
        public System.Nullable<int> IdFichero { get; set; }
        /// <summary>
        /// Se corresponde con el campo idGrupo de la tabla Cliente
        /// </summary>
        public System.Nullable<int> IdGrupo { get; set; }
        /// <summary>
        /// Se corresponde con el campo idPais de la tabla Cliente
        /// </summary>
        public string IdPais { get; set; }
        /// <summary>
        /// Se corresponde con el campo latitud de la tabla Cliente
        /// </summary>
        public string Latitud { get; set; }
        /// <summary>
        /// Se corresponde con el campo longitud de la tabla Cliente
        /// </summary>
        public string Longitud { get; set; }
        /// <summary>
        /// Se corresponde con el campo NIF de la tabla Cliente
        /// </summary>
        public string Nif { get; set; }
        /// <summary>
        /// Se corresponde con el campo nombre de la tabla Cliente
        /// </summary>
        public string Nombre { get; set; }
        /// <summary>
        /// Se corresponde con el campo observaciones de la tabla Cliente
        /// </summary>
        public string Observaciones { get; set; }
        /// <summary>
        /// Se corresponde con el campo poblacion de la tabla Cliente
        /// </summary>
        public string Poblacion { get; set; }
        /// <summary>
        /// Se corresponde con el campo provincia de la tabla Cliente
        /// </summary>
        public string Provincia { get; set; }
        /// <summary>
        /// Se corresponde con el campo telefono de la tabla Cliente
        /// </summary>
        public string Telefono { get; set; }
        /// <summary>
        /// Se corresponde con el campo webCliente de la tabla Cliente
        /// </summary>
        public string WebCliente { get; set; }
        /// <summary>
        /// Se corresponde con el campo imagen de la tabla Cliente
        /// </summary>
        public string Imagen { get; set; }
    }
}
