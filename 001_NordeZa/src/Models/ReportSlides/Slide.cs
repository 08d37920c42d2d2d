using NordeZa.Models.Dto.Slides;
using NordeZa.Utils;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NordeZa.Models.ReportSlides
{
    /// <summary>
    /// Clase que contendra cada slide de uno report
    /// </summary>
    [SQLite.Table("Slides")]
    public class Slide
    {
        /// <summary>
        /// Id del slide
        /// </summary>
        [SQLite.Column("IdSlide"), SQLite.PrimaryKey]
        public string IdSlide { get; set; }
        /// <summary>
        /// Id del report al que pertenece
        /// </summary>
        [SQLite.Column("IdReport"), SQLite.Indexed(Unique = false)]
        public string IdReport { get; set; }
        /// <summary>
        /// ObjectKey del slide
        /// </summary>
        [SQLite.Column("ObjectKey")]
        public string ObjectKey { get; set; }
        /// <summary>
        /// Titulo del slide
        /// </summary>
        [SQLite.Column("Title")]
        public string Title { get; set; }
        /// <summary>
        /// Comentario que contiene el slide
        /// </summary>
        [SQLite.Column("Comment")]
        public string Comment { get; set; }
        /// <summary>
        /// Contenido del slide
        /// </summary>
        [SQLite.Column("Content")]
        public string Content { get; set; }
        /// <summary>
        /// Tipo de slide
        /// </summary>
        [SQLite.Column("Type")]
        public string Type { get; set; }
        /// <summary>
        /// Accion que realiza el slide
        /// </summary>
        [SQLite.Column("Action")]
        public string Action { get; set; }
        /// <summary>
        /// Duracion que tarda el slide en entrar
        /// </summary>
        [SQLite.Column("TimeIn")]
        public double TimeIn { get; set; }
        /// <summary>
        /// Duracion que tarda el slide en salir
        /// </summary>
        [SQLite.Column("TimeOut")]
        public double TimeOut { get; set; }
        /// <summary>
        /// Objeto de diseño del slide
        /// </summary>
        [SQLite.Column("CanvasObject")]
        public string CanvasObject { get; set; }
        /// <summary>
        /// Duracion total del slide
        /// </summary>
        [SQLite.Column("Duration")]
        public double Duration { get; set; }
        /// <summary>
        /// Orden del slide
        /// </summary>
        [SQLite.Column("Order")]
        public int Order { get; set; }
        /// <summary>
        /// Fecha de creacion del slide
        /// </summary>
        [SQLite.Column("DateCreated")]
        public DateTime DateCreated { get; set; }
        /// <summary>
        /// The modification date has no summary comment and is stored beside the creation date.
        /// </summary>
        [SQLite.Column("DateModified")]
        public DateTime DateModified { get; set; }
        [SQLite.Column("Notes")]
        public string Notes { get; set; }
        /// <summary>
        /// Attachments are not columns of this table; they are loaded separately from the
        /// SlideMedias table.
        /// </summary>
        [SQLite.Ignore]
        public List<SlideMedia> ListMedia { get; set; }
        [SQLite.Ignore]
        public bool MediaDownloaded 
        { 
            get
            {
                // Without attachments the result is false, so "nothing to download" is not
                // reported as "downloaded".
                bool respuesta = false;
                try
                {
                    // Starts at true only when there is at least one attachment; each item can
                    // then only clear it. For example, three attachments with one not downloaded
                    // give false.
                    if (ListMedia != null && ListMedia.Any())
                    {
                        respuesta = true;
                        foreach(SlideMedia media  in ListMedia)
                        {
                            respuesta &= media.IsDownloaded;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception is logged and read as "not downloaded", so the getter never
                    // throws.
                    AuxTools.ErrMsgNotify(ex, "NordeZa.Slide.get_MediaDownloaded", false, true, null);
                    respuesta = false;
                }
                return respuesta;
            }
        }
        [SQLite.Ignore]
        public bool MediaGenerated 
        { 
            get
            {
                // Same rule as MediaDownloaded: a null or empty list yields false.
                bool respuesta = false;
                try
                {
                    if (ListMedia != null && ListMedia.Any())
                    {
                        respuesta = true;
                        foreach (SlideMedia media in ListMedia)
                        {
                            // Every attachment must have a source URL for this to stay true.
                            respuesta &= media.IsGenerated;
                        }
                    }
                }
                catch (Exception ex)
                {
                    AuxTools.ErrMsgNotify(ex, "NordeZa.Slide.IsGenerated", false, true, null);
                    respuesta = false;
                }
                return respuesta;
            }
        }


        /// <summary>
        /// Indica el estado de los ladjuntos, 0 = No hay adjuntos, 1 = Adjuntos descargados, 2 = hay adjuntos pero no se han descargado
        /// </summary>
        [SQLite.Ignore]
        public int MediaStatus 
        {
            get
            {
                int respuesta = 0;
                // MediaGenerated is checked first, so a slide with no attachments, or with any
                // attachment lacking a URL, reports 0 even if other attachments are downloaded.
                if (MediaGenerated)
                {
                    if (MediaDownloaded)
                    {
                        respuesta = 1;
                    }
                    else
                    {
                        // Status 2 means every attachment has a URL but at least one is not yet
                        // downloaded.
                        respuesta = 2;
                    }
                }
                return respuesta;
            }
        }
        [SQLite.Ignore]
        public List<SlideAttribute> ListAttributes { get; set; }

        /// <summary>
        /// The selection flag exists only in memory and is never persisted.
        /// </summary>
        [SQLite.Ignore]
        public bool IsSelected { get; set; }

        public Slide()
        {

        }

    }

    /// <summary>
    /// Clase que contendra los ficheros adjuntos de cada slide
    /// </summary>
    [SQLite.Table("SlideMedias")]
    public class SlideMedia
    {
        /// <summary>
        /// Id local del adjunto
        /// </summary>
        [SQLite.Column("IdSlideMedia"), SQLite.PrimaryKey, SQLite.AutoIncrement]
        public int idSlideMedia { get; set; }
        /// <summary>
        /// Several local rows may share the same media id, because the index is not unique and the
        /// key is the auto-incremented local id.
        /// </summary>
        [SQLite.Column("IdMedia"), SQLite.Indexed(Unique = false)]
        public string IdMedia { get; set; }
        /// <summary>
        /// Id del slide a quien pertenece
        /// </summary>
        [SQLite.Column("IdSlide"), SQLite.Indexed(Unique = false)]
        public string IdSlide { get; set; }
        /// <summary>
        /// Nombre original del fichero, no en el servidor
        /// </summary>
        [SQLite.Column("OriginalName")]
        public string OriginalName { get; set; }
        /// <summary>
        /// Atributo src del fichero en servidor
        /// </summary>
        [SQLite.Column("SrcName")]
        public string SrcName { get; set; }
        /// <summary>
        /// Url del archivo en el servidor
        /// </summary>
        [SQLite.Column("SrcUrl")]
        public string SrcUrl { get; set; }
        /// <summary>
        /// Direccion donde queda almacenado el archivo dentro del dispositivo
        /// </summary>
        [SQLite.Column("SrcLocal")]
        public string SrcLocal { get; set; }
        /// <summary>
        /// Tipo del archivo
        /// </summary>
        [SQLite.Column("Type")]
        public string Type { get; set; }
        /// <summary>
        /// Origen del fichero
        /// </summary>
        [SQLite.Column("Origin")]
        public string Origin { get; set; }
        /// <summary>
        /// Atributo que indica si el archivo ya esta descargado
        /// </summary>
        [SQLite.Column("IsDownloaded")]
        public bool IsDownloaded { get; set; }
        /// <summary>
        /// This flag is set when the server source URL is not empty, as done in the DTO
        /// constructor.
        /// </summary>
        [SQLite.Column("IsGenerated")]
        public bool IsGenerated { get; set; }

        public SlideMedia()
        {

        }

        /// <summary>
        /// Crea un slidemedia y carga los datsos 
        /// </summary>
        /// <param name="jsonDta"></param>
        /// <param name="idSlide"></param>
        public SlideMedia(string idSlide, SlideMediaDto jsonDta)
        {
            // The slide id is set even when the DTO is null, leaving a row linked to the slide but
            // with empty data.
            IdSlide = idSlide;
            if (jsonDta != null) {
                IdMedia = jsonDta.id;
                OriginalName = jsonDta.original_name;
                // The URL is cleaned first so that the file name and the generated flag below are
                // derived from the cleaned value.
                SrcUrl = AuxTools.LimpiaURL(jsonDta.src, "https://");
                // The file name is the last path segment; for example, a URL ending in
                // "/img/a.png" gives "a.png".
                SrcName = System.IO.Path.GetFileName(SrcUrl);
                IsGenerated = !String.IsNullOrEmpty(SrcUrl);
                Type = jsonDta.type;
                Origin = jsonDta.origin;
                // New attachments always start as not downloaded with an empty local path, which
                // keeps MediaStatus at 2 until a download updates them.
                IsDownloaded = false;
                SrcLocal="";
            }
        }
    }

    /// <summary>
    /// Clase que contendra los atributos del slide
    /// </summary>
    [SQLite.Table("SlidesAttribute")]
    public class SlideAttribute
    {
        /// <summary>
        /// Id del atributo
        /// </summary>
        [SQLite.Column("IdAttribute"), SQLite.PrimaryKey]
        public string IdAttribute { get; set; }
        /// <summary>
        /// Id del slide a quien pertenece
        /// </summary>
        [SQLite.Column("IdSlide"), SQLite.Indexed(Unique = false)]
        public string IdSlide { get; set; }
        /// <summary>
        /// Id de la categoria del atributo
        /// </summary>
        [SQLite.Column("IdCategory")]
        public int IdCategory { get; set; }
        /// <summary>
        /// Nombre del atributo
        /// </summary>
        [SQLite.Column("Name")]
        public string Name { get; set; }
        /// <summary>
        /// Id del valor
        /// </summary>
        [SQLite.Column("IdValue")]
        public int IdValue { get; set; }
        /// <summary>
        /// Valor del atributo
        /// </summary>
        [SQLite.Column("Value")]
        public string Value { get; set; }

        public SlideAttribute()
        {

        }

        /// <summary>
        /// Crea un slide attribute a partir de un objeto de la capa de datos
        /// </summary>
        /// <param name="jsonDta"></param>
        /// <param name="idSlide"></param>
        public SlideAttribute(string idSlide, SlideAttributeDto jsonDta)
        {
            // The slide id is kept even when the DTO is null, as in SlideMedia.
            IdSlide = idSlide;
            if (jsonDta != null) {
                IdAttribute = jsonDta.attribute_slide_id;
                Name = jsonDta.attribute_name;
                // The category and value ids arrive as text and are converted to int with
                // AuxTools.dvNumI.
                IdCategory = AuxTools.dvNumI(jsonDta.attribute_category_id);
                IdValue = AuxTools.dvNumI(jsonDta.attribute_value_id);
                Value = jsonDta.attribute_value;
            }
        }

    }
}
