// Stands in for Caliburn.Micro's Screen and its lifecycle contracts (3.x API): IHaveDisplayName,
// IActivate, IDeactivate, IGuardClose, IViewAware, ActivationEventArgs, DeactivationEventArgs. Touches no WPF type: closing
// a window that shows the screen is left to WindowManager through CloseWindows.
using System;
using System.Collections.Generic;

namespace Caliburn.Micro
{
    public interface IHaveDisplayName
    {
        string DisplayName { get; set; }
    }

    public interface IActivate
    {
        bool IsActive { get; }
        event EventHandler<ActivationEventArgs> Activated;
        void Activate();
    }

    public interface IDeactivate
    {
        event EventHandler<DeactivationEventArgs> AttemptingDeactivation;
        event EventHandler<DeactivationEventArgs> Deactivated;
        void Deactivate(bool close);
    }

    public interface IGuardClose
    {
        /// <summary>Calls back with true when the screen may close.</summary>
        void CanClose(Action<bool> callback);
    }

    public interface IViewAware
    {
        void AttachView(object view, object context = null);
        object GetView(object context = null);
    }

    public class ActivationEventArgs : EventArgs
    {
    }

    public class DeactivationEventArgs : EventArgs
    {
        public bool WasClosed { get; set; }
    }

    /// <summary>A parent that closes its items itself (a conductor).</summary>
    internal interface IItemCloser
    {
        void CloseItem(object item);
    }

    public class Screen : PropertyChangedBase, IHaveDisplayName, IActivate, IDeactivate, IGuardClose, IViewAware
    {
        static readonly object DefaultContext = new object();

        /// <summary>Set by WindowManager: closes the windows it opened for these views; false when none.</summary>
        internal static Func<IEnumerable<object>, bool?, bool> CloseWindows;

        readonly Dictionary<object, object> views = new Dictionary<object, object>();
        string displayName;
        bool isActive;

        public Screen()
        {
            displayName = GetType().FullName;
        }

        public event EventHandler<ActivationEventArgs> Activated;
        public event EventHandler<DeactivationEventArgs> AttemptingDeactivation;
        public event EventHandler<DeactivationEventArgs> Deactivated;

        public virtual string DisplayName
        {
            get { return displayName; }
            set { displayName = value; NotifyOfPropertyChange("DisplayName"); }
        }

        public bool IsActive
        {
            get { return isActive; }
            private set { isActive = value; NotifyOfPropertyChange("IsActive"); }
        }

        /// <summary>The conductor that holds this screen, if any.</summary>
        public object Parent { get; set; }

        void IActivate.Activate()
        {
            if (IsActive) return;
            IsActive = true;
            OnActivate();
            Activated?.Invoke(this, new ActivationEventArgs());
        }

        void IDeactivate.Deactivate(bool close)
        {
            if (!IsActive && !close) return;
            var args = new DeactivationEventArgs { WasClosed = close };
            AttemptingDeactivation?.Invoke(this, args);
            if (IsActive) IsActive = false;
            OnDeactivate(close);
            if (close) views.Clear();
            Deactivated?.Invoke(this, args);
        }

        protected virtual void OnActivate() { }

        protected virtual void OnDeactivate(bool close) { }

        public virtual void CanClose(Action<bool> callback)
        {
            callback(true);
        }

        /// <summary>
        /// Closes through the conductor that holds the screen, else closes the window it is shown in
        /// (setting its dialog result), else asks CanClose and deactivates it with close.
        /// </summary>
        public virtual void TryClose(bool? dialogResult = null)
        {
            var conductor = Parent as IItemCloser;
            if (conductor != null)
                conductor.CloseItem(this);
            else if (CloseWindows == null || !CloseWindows(new List<object>(views.Values), dialogResult))
                CanClose(canClose => { if (canClose) ((IDeactivate)this).Deactivate(true); });
        }

        public void AttachView(object view, object context = null)
        {
            views[context ?? DefaultContext] = view;
        }

        public virtual object GetView(object context = null)
        {
            object view;
            views.TryGetValue(context ?? DefaultContext, out view);
            return view;
        }
    }
}
