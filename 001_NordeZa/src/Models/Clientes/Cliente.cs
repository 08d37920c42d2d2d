/*
 * Maps one row of the Clientes table through sqlite-net: an int primary key, two further int ids
 * and many text columns for name, location, contact and status values, plus a bool and one
 * unmapped string. Every property uses the same setter pattern, returning early on an equal value
 * and otherwise storing it and calling the inherited RaisePropertyChanged with its property name.
 * Strings compare ordinally. Columns tagged [NotNull] reject a null on insert, while untagged
 * strings may be stored and read back as null. Image is the one property kept out of the table by
 * [Ignore], separate from the Imagen column.
 */
using System;
using NordeZa.Models.Base;
using SQLite;

namespace NordeZa.Models.Clientes
{
    [Table("Clientes")]
    public class Cliente : Entity
    {
        /// <summary>
        /// Int primary key with no AutoIncrement attribute, so the value assigned here, 0 if never
        /// set, is the one written; two clients with the same IdCliente conflict on the key.
        /// </summary>
        int idCliente;
        /// <summary>Obtiene o establece el IdCliente</summary>
        /// <value>El IdCliente</value>
        [PrimaryKey]
        [Column("idCliente")]
        [NotNull]
        public int IdCliente
        {
            get => idCliente;
            set
            {
                // Int guard: assigning 5 over 5 returns without notifying, while 5 to 6 stores the
                // value and notifies once.
                if (idCliente == value) return;
                idCliente = value;
                RaisePropertyChanged(nameof(IdCliente));
            }
        }

        /// <summary>
        /// Group id with no [NotNull]; as a C# int it cannot carry null, so an unset group stays 0
        /// and is written as 0.
        /// </summary>
        int idGrupo;
        /// <summary>Obtiene o establece el IdGrupo</summary>
        /// <value>El IdGrupo</value>
        [Column("idGrupo")]
        public int IdGrupo
        {
            get => idGrupo;
            set
            {
                // Same int guard; a caller that sets IdGrupo repeatedly to one value triggers a
                // single notification.
                if (idGrupo == value) return;
                idGrupo = value;
                RaisePropertyChanged(nameof(IdGrupo));
            }
        }

        /// <summary>
        /// Required text: [NotNull] makes the column NOT NULL, but this setter itself accepts null,
        /// so a client whose Nombre is still null fails on insert rather than here.
        /// </summary>
        string nombre;
        /// <summary>Obtiene o establece el Nombre</summary>
        /// <value>El Nombre</value>
        [Column("nombre")]
        [NotNull]
        public string Nombre
        {
            get => nombre;
            set
            {
                // Ordinal comparison: "ABC" over "abc" is a change and notifies, while identical
                // text or null over null returns early.
                if (String.Equals(nombre, value, StringComparison.Ordinal)) return;
                nombre = value;
                RaisePropertyChanged(nameof(Nombre));
            }
        }

        /// <summary>
        /// Int reference with no constraint; it reads 0 until assigned.
        /// </summary>
        int idFichero;
        /// <summary>Obtiene o establece el IdFichero</summary>
        /// <value>El IdFichero</value>
        [Column("idFichero")]
        public int IdFichero
        {
            get => idFichero;
            set
            {
                if (idFichero == value) return;
                idFichero = value;
                RaisePropertyChanged(nameof(IdFichero));
            }
        }

        /// <summary>
        /// Required text column like Nombre; the constraint is checked by the database on write,
        /// not by the setter.
        /// </summary>
        string dirFiscal;
        /// <summary>Obtiene o establece el DirFiscal</summary>
        /// <value>El DirFiscal</value>
        [Column("dirFiscal")]
        [NotNull]
        public string DirFiscal
        {
            get => dirFiscal;
            set
            {
                if (String.Equals(dirFiscal, value, StringComparison.Ordinal)) return;
                dirFiscal = value;
                RaisePropertyChanged(nameof(DirFiscal));
            }
        }

        /// <summary>
        /// Optional text: without [NotNull], a null is stored as NULL and comes back as null on
        /// load.
        /// </summary>
        string ampliDir;
        /// <summary>Obtiene o establece el AmpliDir</summary>
        /// <value>El AmpliDir</value>
        [Column("ampliDir")]
        public string AmpliDir
        {
            get => ampliDir;
            set
            {
                if (String.Equals(ampliDir, value, StringComparison.Ordinal)) return;
                ampliDir = value;
                RaisePropertyChanged(nameof(AmpliDir));
            }
        }

        /// <summary>
        /// Required and held as text, unlike the int ids IdGrupo and IdFichero, so its guard
        /// compares strings ordinally.
        /// </summary>
        string idPais;
        /// <summary>Obtiene o establece el IdPais</summary>
        /// <value>El IdPais</value>
        [Column("idPais")]
        [NotNull]
        public string IdPais
        {
            get => idPais;
            set
            {
                if (String.Equals(idPais, value, StringComparison.Ordinal)) return;
                idPais = value;
                RaisePropertyChanged(nameof(IdPais));
            }
        }

        /// <summary>
        /// Provincia, Poblacion and CodigoPostal are optional free text with no validation in this
        /// class.
        /// </summary>
        string provincia;
        /// <summary>Obtiene o establece el Provincia</summary>
        /// <value>El Provincia</value>
        [Column("provincia")]
        public string Provincia
        {
            get => provincia;
            set
            {
                if (String.Equals(provincia, value, StringComparison.Ordinal)) return;
                provincia = value;
                RaisePropertyChanged(nameof(Provincia));
            }
        }

        string poblacion;
        /// <summary>Obtiene o establece el Poblacion</summary>
        /// <value>El Poblacion</value>
        [Column("poblacion")]
        public string Poblacion
        {
            get => poblacion;
            set
            {
                if (String.Equals(poblacion, value, StringComparison.Ordinal)) return;
                poblacion = value;
                RaisePropertyChanged(nameof(Poblacion));
            }
        }

        /// <summary>
        /// As a string, CodigoPostal keeps leading zeros that an int would drop: "01001" stays five
        /// characters.
        /// </summary>
        string codigoPostal;
        /// <summary>Obtiene o establece el CodigoPostal</summary>
        /// <value>El CodigoPostal</value>
        [Column("codigoPostal")]
        public string CodigoPostal
        {
            get => codigoPostal;
            set
            {
                if (String.Equals(codigoPostal, value, StringComparison.Ordinal)) return;
                codigoPostal = value;
                RaisePropertyChanged(nameof(CodigoPostal));
            }
        }

        /// <summary>
        /// Optional text with no format check; any string, including null, is accepted by the
        /// setter.
        /// </summary>
        string nif;
        /// <summary>Obtiene o establece el Nif</summary>
        /// <value>El Nif</value>
        [Column("nif")]
        public string Nif
        {
            get => nif;
            set
            {
                if (String.Equals(nif, value, StringComparison.Ordinal)) return;
                nif = value;
                RaisePropertyChanged(nameof(Nif));
            }
        }

        string observaciones;
        /// <summary>Obtiene o establece el Observaciones</summary>
        /// <value>El Observaciones</value>
        [Column("observaciones")]
        public string Observaciones
        {
            get => observaciones;
            set
            {
                if (String.Equals(observaciones, value, StringComparison.Ordinal)) return;
                observaciones = value;
                RaisePropertyChanged(nameof(Observaciones));
            }
        }

        /// <summary>
        /// Estado and FecEstado are required text; neither is parsed here, so any non-null string
        /// can be stored.
        /// </summary>
        string estado;
        /// <summary>Obtiene o establece el Estado</summary>
        /// <value>El Estado</value>
        [Column("estado")]
        [NotNull]
        public string Estado
        {
            get => estado;
            set
            {
                if (String.Equals(estado, value, StringComparison.Ordinal)) return;
                estado = value;
                RaisePropertyChanged(nameof(Estado));
            }
        }

        /// <summary>
        /// Because the value is text, two spellings of the same thing differ under the ordinal
        /// guard and cause a notification.
        /// </summary>
        string fecEstado;
        /// <summary>Obtiene o establece el FecEstado</summary>
        /// <value>El FecEstado</value>
        [Column("fecEstado")]
        [NotNull]
        public string FecEstado
        {
            get => fecEstado;
            set
            {
                if (String.Equals(fecEstado, value, StringComparison.Ordinal)) return;
                fecEstado = value;
                RaisePropertyChanged(nameof(FecEstado));
            }
        }

        /// <summary>
        /// Coordinates are stored as text, so the guard compares spellings, not numbers: setting
        /// "40.00" over "40.0" counts as a change and notifies.
        /// </summary>
        string latitud;
        /// <summary>Obtiene o establece el Latitud</summary>
        /// <value>El Latitud</value>
        [Column("latitud")]
        public string Latitud
        {
            get => latitud;
            set
            {
                if (String.Equals(latitud, value, StringComparison.Ordinal)) return;
                latitud = value;
                RaisePropertyChanged(nameof(Latitud));
            }
        }

        string longitud;
        /// <summary>Obtiene o establece el Longitud</summary>
        /// <value>El Longitud</value>
        [Column("longitud")]
        public string Longitud
        {
            get => longitud;
            set
            {
                if (String.Equals(longitud, value, StringComparison.Ordinal)) return;
                longitud = value;
                RaisePropertyChanged(nameof(Longitud));
            }
        }

        /// <summary>
        /// Alias, Telefono, Email, ClavePri and WebCliente are optional text columns with the same
        /// ordinal guard and no validation.
        /// </summary>
        string alias;
        /// <summary>Obtiene o establece el Alias</summary>
        /// <value>El Alias</value>
        [Column("alias")]
        public string Alias
        {
            get => alias;
            set
            {
                if (String.Equals(alias, value, StringComparison.Ordinal)) return;
                alias = value;
                RaisePropertyChanged(nameof(Alias));
            }
        }

        string telefono;
        /// <summary>Obtiene o establece el Telefono</summary>
        /// <value>El Telefono</value>
        [Column("telefono")]
        public string Telefono
        {
            get => telefono;
            set
            {
                if (String.Equals(telefono, value, StringComparison.Ordinal)) return;
                telefono = value;
                RaisePropertyChanged(nameof(Telefono));
            }
        }

        string email;
        /// <summary>Obtiene o establece el Email</summary>
        /// <value>El Email</value>
        [Column("email")]
        public string Email
        {
            get => email;
            set
            {
                if (String.Equals(email, value, StringComparison.Ordinal)) return;
                email = value;
                RaisePropertyChanged(nameof(Email));
            }
        }

        string clavePri;
        /// <summary>Obtiene o establece el ClavePri</summary>
        /// <value>El ClavePri</value>
        [Column("clavePri")]
        public string ClavePri
        {
            get => clavePri;
            set
            {
                if (String.Equals(clavePri, value, StringComparison.Ordinal)) return;
                clavePri = value;
                RaisePropertyChanged(nameof(ClavePri));
            }
        }

        string webCliente;
        /// <summary>Obtiene o establece el WebCliente</summary>
        /// <value>El WebCliente</value>
        [Column("webCliente")]
        public string WebCliente
        {
            get => webCliente;
            set
            {
                if (String.Equals(webCliente, value, StringComparison.Ordinal)) return;
                webCliente = value;
                RaisePropertyChanged(nameof(WebCliente));
            }
        }


        /// <summary>
        /// Persisted text column; the Image property further down shares no storage with it, so
        /// setting one leaves the other unchanged.
        /// </summary>
        string imagen;
        /// <summary>Obtiene o establece el Imagen</summary>
        /// <value>El Imagen</value>
        [Column("imagen")]
        public string Imagen
        {
            get => imagen;
            set
            {
                if (String.Equals(imagen, value, StringComparison.Ordinal)) return;
                imagen = value;
                RaisePropertyChanged(nameof(Imagen));
            }
        }

        /// <summary>
        /// Bool column defaulting to false; unlike Image, it is saved and loaded with the row.
        /// </summary>
        bool isOnline;
        /// <value>El IsOnline</value>
        [Column("isOnline")]
        public bool IsOnline
        {
            get => isOnline;
            set
            {
                if (isOnline == value) return;
                isOnline = value;
                RaisePropertyChanged(nameof(IsOnline));
            }
        }

        string image;
        /// <summary>
        /// [Ignore] keeps Image out of the table: it is never written on insert or update and is
        /// null on each instance loaded from the database until something sets it.
        /// </summary>
        [Ignore]
        public string Image 
        {
            get => image;
            set 
            {
                // The guard still applies, so assigning the same text twice raises the change only
                // once.
                if (String.Equals(image, value, StringComparison.Ordinal)) return;
                image = value;
                RaisePropertyChanged(nameof(Image));
            }
        }

    }
}
