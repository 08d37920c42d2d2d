/*
 * Remote service contract exposing a settable ConstantesURL object. It covers fetching and editing
 * users, registering a device that returns token data, logging errors with notes, checking
 * credentials and refreshing the token. It also downloads reference data for countries, languages,
 * list types, literals, categories and service parameters, each keyed by a currentDate string.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using NordeZa.Models.Usuarios;
using NordeZa.Models.Dto.Usuarios;
using NordeZa.Models.LogErrores;
using NordeZa.Utils;
using NordeZa.Models.Dto;
using NordeZa.Models.Categorias;
using NordeZa.Models.Idiomas;
using NordeZa.Models.Literales;
using NordeZa.Models.ParametrosServicio;
using NordeZa.Models.Paises;
using NordeZa.Models.TiposListas;

namespace NordeZa.Services.Deportes
{
    public interface IDeportesService
    {
        ConstantsUrl ConstantesURL { get; set; }

        // USUARIO
        Task<Usuario> RecuperarUsuario(int idUsuario);

        Task EditarUsuario(Usuario usuario);

        Task<TokenData> CrearDispositivo(Usuario usuario);

        // ERRORES
        Task LogErroresDorbenix(Exception oEx, string notas, LogError logError);

        // FICHEROS
        Task PruebaFicheros(File file);

        /// <summary>
        /// Returns an untyped object list, so callers must know the type and position of each
        /// element to cast it.
        /// </summary>
        Task<List<object>> ComprobarUsuario(string email, string pwd);

        Task<List<Pais>> RecuperarPaises(string currentDate);

        Task<List<Idioma>> RecuperarIdiomas(string currentDate);

        Task<int> ActualizarToken();

        Task<List<TiposListas>> RecuperarTiposListas(string currentDate);

        Task<List<Literal>> RecuperarLiterales(string currentDate);

        Task<List<Categorias>> RecuperarCategorias(string currentDate);

        /// <summary>
        /// Unlike the other reference downloads, this one also needs a discipline id besides the
        /// date.
        /// </summary>
        Task<List<ParametrosServicio>> RecuperarParametrosServicio(string currentDate, int idDisciplina);
    }
}
