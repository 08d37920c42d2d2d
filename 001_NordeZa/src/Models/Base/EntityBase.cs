namespace NordeZa.Models.Base
{
    /// <summary>
    /// Base for models that need defaults set at construction, before any property is read.
    /// </summary>
    public abstract class EntityBase : Entity
    {
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        protected EntityBase()
        {
            // Runs in the base constructor, so derived field initialisers have run but derived
            // constructor bodies have not.
            SetDefaultValues();
        }

        #endregion

        #region Métodos

        /// <summary>
        /// Método para asignar valores por defecto
        /// </summary>
        private void SetDefaultValues()
        {
        }

        #endregion
    }
}
