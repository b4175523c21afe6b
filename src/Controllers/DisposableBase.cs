#region Using Directives

using System;

#endregion Using Directives

namespace MP3ListagoWPF.Controllers
{
    /// <summary>
    /// This class provides the disposable base. The disposable base handles
    /// the disposing of the resources for all classes.
    /// </summary>
    public abstract class DisposableBase : IDisposable
    {
        /// <summary>
        /// Whether or not the object has been disposed of already.
        /// </summary>
        private bool _disposed;

        /// <summary>
        /// Defaults to true, so the parameterless constructor suppresses finalization after
        /// Dispose. This class declares no finalizer, so it only matters for a derived class that
        /// adds one.
        /// </summary>
        private bool _suppressFinalize = true;

        /// <summary>
        /// Initializes a new instance of the <see cref="DisposableBase" /> class.
        /// </summary>
        public DisposableBase()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DisposableBase" /> class.
        /// </summary>
        /// <param name="suppressFinalize">If true the finalize method will be suppress,
        /// if false then the finalize method will be left untouched</param>
        public DisposableBase(bool suppressFinalize)
        {
            this._suppressFinalize = suppressFinalize;
        }

        #region Public Properties
        #region IsDisposed
        /// <summary>
        /// Gets a value indicating whether IsDisposed.
        /// </summary>
        public bool IsDisposed
        {
            get
            {
                return this._disposed;
            }
        }
        #endregion IsDisposed
        #endregion Public Properties

        #region Public Methods

        #region Dispose
        /// <summary>
        /// This method handles up disposing of the resources for an object.
        /// </summary>
        public void Dispose()
        {
            // Dispose(true) runs before SuppressFinalize, so if it throws, the object is still
            // left for finalization.
            Dispose(true);

            // Take this object off the finalization queue and prevent
            // finalization code for this object from executing in the
            // case Dispose was called explicitly.
            if (this._suppressFinalize)
            {
                GC.SuppressFinalize(this);
            }
        }
        #endregion Dispose

        #endregion Public Methods

        #region Protected Methods

        #region Dispose
        /// <summary>
        /// This method is responsible for disposing of all resources associated 
        /// with this object.
        /// </summary>
        /// <param name="disposing">If disposing equals true, the method has been 
        /// called directly or indirectly by a user's code.  Managed and 
        /// unmanaged resources can be disposed.  If disposing equals false, the 
        /// method has been called by the runtime from inside the finalizer and 
        /// you should not reference other objects.  Only unmanaged resources can 
        /// be disposed.</param>
        protected virtual void Dispose(bool disposing)
        {
            // Only sets the flag, so repeated Dispose calls are harmless here. ControllerBase
            // reads IsDisposed to drop queued work, so overrides must call the base.
            this._disposed = true;
        }
        #endregion Dispose
        #endregion Protected Methods
    }
}
