/*
 * Turns Infragistics' focus-within tracking into two routed events on a decorator, GotLogicalFocus
 * and LostLogicalFocus. The static constructor registers both events and has FocusWithinManager
 * call OnIsFocusWithinChanged for this type. That callback raises the matching event on the
 * instance through virtual On methods, which derived classes can override. Because routing is
 * Direct, only handlers attached to the container itself receive the events.
 */
using Infragistics.Windows.Helpers;
using System.Windows;
using System.Windows.Controls;

namespace RPM2_View.Helper
{
    public class FocusContainer : Decorator
    {
        public static readonly RoutedEvent GotLogicalFocusEvent;
        public static readonly RoutedEvent LostLogicalFocusEvent;
        public event RoutedEventHandler GotLogicalFocus
        {
            add { this.AddHandler(GotLogicalFocusEvent, value); }
            remove { this.RemoveHandler(GotLogicalFocusEvent, value); }
        }

        private void RaiseGotLogicalFocus()
        {
            RoutedEventArgs args = new RoutedEventArgs(FocusContainer.GotLogicalFocusEvent);
            this.OnGotLogicalFocus(args);
        }

        /// <summary>
        /// Overrides can inspect or suppress the event; this base version raises it on this
        /// element.
        /// </summary>
        protected virtual void OnGotLogicalFocus(RoutedEventArgs e)
        {
            this.RaiseEvent(e);
        }

        #region LostLogicalFocus
        public event RoutedEventHandler LostLogicalFocus
        {
            add { this.AddHandler(LostLogicalFocusEvent, value); }
            remove { this.RemoveHandler(LostLogicalFocusEvent, value); }
        }

        private void RaiseLostLogicalFocus()
        {
            RoutedEventArgs args = new RoutedEventArgs(FocusContainer.LostLogicalFocusEvent);
            this.OnLostLogicalFocus(args);
        }

        protected virtual void OnLostLogicalFocus(RoutedEventArgs e)
        {
            this.RaiseEvent(e);
        }
        #endregion //LostLogicalFocus

        #region Constructor

        static FocusContainer()
        {
            FocusContainer.GotLogicalFocusEvent = EventManager.RegisterRoutedEvent("GotLogicalFocus", RoutingStrategy.Direct, typeof(RoutedEventHandler), typeof(FocusContainer));
            FocusContainer.LostLogicalFocusEvent = EventManager.RegisterRoutedEvent("LostLogicalFocus", RoutingStrategy.Direct, typeof(RoutedEventHandler), typeof(FocusContainer));

            // The registration is per type and runs once, before any instance is created.
            FocusWithinManager.RegisterType(typeof(FocusContainer), OnIsFocusWithinChanged);
        }

        #endregion //Constructor

        #region Private Methods

        #region OnIsFocusWithinChanged

        private static void OnIsFocusWithinChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            FocusContainer focusContainer = d as FocusContainer;

            // The new flag picks the event: true raises GotLogicalFocus and false raises
            // LostLogicalFocus.
            if (true == (bool)e.NewValue)
                focusContainer.RaiseGotLogicalFocus();
            else
                focusContainer.RaiseLostLogicalFocus();
        }

        #endregion //OnIsFocusWithinChanged

        #endregion //Private Methods
    }
}
