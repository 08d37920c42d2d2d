using System;

namespace NordeZa.Models.Dto.DisciplinasDeportivas
{
    /// <summary>
    /// Representation of the DisciplinaDeportiva table for insert and update operations
    /// </summary>
    public class DisciplinaDeportivaDTO
    {
        /// <summary>
        /// Se corresponde con el campo idDisciplinaDeportiva de la tabla DisciplinaDeportiva
        /// </summary>
        public System.Nullable<int> idDisciplinaDeportiva { get; set; }
        /// <summary>
        /// Se corresponde con el campo activo de la tabla DisciplinaDeportiva
        /// </summary>
        public string activo { get; set; }
        /// <summary>
        /// Se corresponde con el campo autoProrroga de la tabla DisciplinaDeportiva
        /// </summary>
        public string autoProrroga { get; set; }
        /// <summary>
        /// Se corresponde con el campo duracionPeriodo de la tabla DisciplinaDeportiva
        /// </summary>
        public string duracionPeriodo { get; set; }
        /// <summary>
        /// Se corresponde con el campo duracionProrroga de la tabla DisciplinaDeportiva
        /// </summary>
        public string duracionProrroga { get; set; }
        /// <summary>
        /// Se corresponde con el campo fechaActivacion de la tabla DisciplinaDeportiva
        /// </summary>
        public string fechaActivacion { get; set; }
        /// <summary>
        /// Se corresponde con el campo hayPortero de la tabla DisciplinaDeportiva
        /// </summary>
        public string hayPortero { get; set; }
        /// <summary>
        /// Se corresponde con el campo idFichero de la tabla DisciplinaDeportiva
        /// </summary>
        public System.Nullable<int> idFichero { get; set; }
        /// <summary>
        /// Se corresponde con el campo idLiteral de la tabla DisciplinaDeportiva
        /// </summary>
        public System.Nullable<int> idLiteral { get; set; }
        /// <summary>
        /// Se corresponde con el campo jugadoresCampo de la tabla DisciplinaDeportiva
        /// </summary>
        public System.Nullable<int> jugadoresCampo { get; set; }
        /// <summary>
        /// Se corresponde con el campo jugadoresConvocados de la tabla DisciplinaDeportiva
        /// </summary>
        public System.Nullable<int> jugadoresConvocados { get; set; }
        /// <summary>
        /// Se corresponde con el campo nombre de la tabla DisciplinaDeportiva
        /// </summary>
        public string nombre { get; set; }
        /// <summary>
        /// Se corresponde con el campo nombrePeriodo de la tabla DisciplinaDeportiva
        /// </summary>
        public string nombrePeriodo { get; set; }
        /// <summary>
        /// Se corresponde con el campo numeroPeriodos de la tabla DisciplinaDeportiva
        /// </summary>
        public System.Nullable<int> numeroPeriodos { get; set; }
        /// <summary>
        /// Se corresponde con el campo numeroProrrogas de la tabla DisciplinaDeportiva
        /// </summary>
        public System.Nullable<int> numeroProrrogas { get; set; }
        /// <summary>
        /// Se corresponde con el campo observaciones de la tabla DisciplinaDeportiva
        /// </summary>
        public string observaciones { get; set; }
        /// <summary>
        /// Se corresponde con el campo siglaPeriodo de la tabla DisciplinaDeportiva
        /// </summary>
        public string siglaPeriodo { get; set; }
        /// <summary>
        /// Se corresponde con el campo imagen de la tabla DisciplinaDeportiva
        /// </summary>
        public string imagen { get; set; }
    }
}
