// Stands in for Caliburn.Micro's Conductor<T> (3.x API): a screen with one active item. Activating
// another item first asks the current one CanClose, then closes it. Touches no WPF type.
using System;

namespace Caliburn.Micro
{
    public class Conductor<T> : Screen, IItemCloser where T : class
    {
        T activeItem;

        public T ActiveItem
        {
            get { return activeItem; }
            set { ActivateItem(value); }
        }

        public virtual void ActivateItem(T item)
        {
            if (item != null && ReferenceEquals(item, activeItem))
            {
                if (IsActive) (item as IActivate)?.Activate();
                return;
            }
            CloseActive(() => ChangeActiveItem(item));
        }

        /// <summary>
        /// An item that refuses to close stays active and nothing is reported; Caliburn.Micro's
        /// conductor raises ActivationProcessed with false in that case.
        /// </summary>
        void CloseActive(Action then)
        {
            var guard = activeItem as IGuardClose;
            if (guard == null) then();
            else guard.CanClose(canClose => { if (canClose) then(); });
        }

        void ChangeActiveItem(T item)
        {
            (activeItem as IDeactivate)?.Deactivate(true);
            var screen = item as Screen;
            if (screen != null) screen.Parent = this;
            activeItem = item;
            if (IsActive) (item as IActivate)?.Activate();
            NotifyOfPropertyChange("ActiveItem");
        }

        void IItemCloser.CloseItem(object item)
        {
            if (item != null && ReferenceEquals(item, activeItem))
                CloseActive(() => ChangeActiveItem(null));
        }

        protected override void OnActivate()
        {
            (activeItem as IActivate)?.Activate();
        }

        protected override void OnDeactivate(bool close)
        {
            (activeItem as IDeactivate)?.Deactivate(close);
        }

        public override void CanClose(Action<bool> callback)
        {
            var guard = activeItem as IGuardClose;
            if (guard == null) callback(true);
            else guard.CanClose(callback);
        }
    }
}
