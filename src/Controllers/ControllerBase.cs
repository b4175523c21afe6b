#region Using Directives

using System.Threading;
using MP3ListagoWPF.ViewModels;

#endregion Using Directives

namespace MP3ListagoWPF.Controllers
{
    /// <summary>
    /// This class provides the controller base. The controller base
    /// provides functionality common to all controllers.
    /// </summary>
    public abstract class ControllerBase : DisposableBase
    {
        /// <summary>
        /// The view model supplies the dispatcher for both invoke helpers. It is set only in the
        /// constructor and never checked, so a null view model makes both helpers throw.
        /// </summary>
        private ViewModelBase ViewModel
        {
            get;
            set;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ControllerBase" /> class.
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        public ControllerBase(ViewModelBase viewModel)
        {
            this.ViewModel = viewModel;
        }

        #region Public Methods

        #region InvokeHandler
        /// <summary>
        /// Handles the invoking of delegates on the dispatcher thread in an async manner.
        /// </summary>
        /// <param name="method">The method to invoke</param>
        protected void InvokeHandler(ThreadStart method)
        {
            ViewModel.Dispatcher.BeginInvoke(
                new System.Action(
                () =>
                {
                    // The check runs when the dispatcher executes the delegate, not when it is
                    // queued. Work queued before Dispose is dropped if disposal happens first.
                    if ((method != null) && (!IsDisposed))
                    {
                        method();
                    }
                }));
        }

        /// <summary>
        /// Handles the invoking of the delegates on the dispatcher thread in 
        /// a synchronous manner.
        /// </summary>
        /// <param name="method">The method to invoke</param>
        protected void SyncInvokeHandler(ThreadStart method)
        {
            // Dispatcher.Invoke blocks the caller until the delegate has run on the dispatcher
            // thread.
            ViewModel.Dispatcher.Invoke(
            new System.Action(
            () =>
            {
                if ((method != null) && (!IsDisposed))
                {
                    method();
                }
            }));
        }
        #endregion InvokeHandler

        #endregion Public Methods

        #region Protected Methods

        /// <summary>
        /// Allows a derived class to handle the disposing of objects.
        /// </summary>
        /// <param name="isDisposing">Indicates whether or not dispose was
        /// called.</param>
        protected override void Dispose(bool isDisposing)
        {
            base.Dispose(isDisposing);
        }
        #endregion Protected Methods
    }
}
