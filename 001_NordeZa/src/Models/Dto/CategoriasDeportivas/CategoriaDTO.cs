/*
 * Holds one category entry with its alias and the ids that tie it to a group, client, sub-client,
 * service and sport discipline. Each id is nullable, so a missing id stays null rather than zero.
 */
using System;
using DLToolkit.Forms.Controls;

namespace NordeZa.Models.Dto.CategoriasDeportivas
{
    public class CategoriaDTO
    {
        public System.Nullable<int> idRelacion { get; set; }
        public string alias { get; set; }
        public System.Nullable<int> idCategoria { get; set; }
        public System.Nullable<int> idGrupo { get; set; }
        public System.Nullable<int> idCliente { get; set; }
        public System.Nullable<int> idSubCliente { get; set; }
        public System.Nullable<int> idServicio { get; set; }
        public System.Nullable<int> idDisciplinaDeportiva { get; set; }
        public string archivado { get; set; }
    }
}
