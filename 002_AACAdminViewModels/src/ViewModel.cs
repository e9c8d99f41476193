using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;

namespace AACAdmin.ViewModels
{
    /// <summary>
    /// The abstract inherited by all view-model classes.
    /// </summary>
    public abstract class ViewModel : INotifyPropertyChanged, IDataErrorInfo
    {
        /// <summary>
        /// Maps a property name to its error text. It stays null until the first SetError. An entry
        /// whose text is null or empty does not count as an error.
        /// </summary>
        private IDictionary<string, string> errors;
        /// <summary>
        /// Stays null until the first SetInvalidValue. HasInvalidValue counts any key, even with an
        /// empty value, while HasInvalidValues ignores empty values.
        /// </summary>
        private IDictionary<string, string> invalidValues;

        /// <summary>
        /// PropertyChanged event is raised when a child property changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Occurs when the ViewModel requests to show a message box.
        /// </summary>
        public event EventHandler<MessageBoxEventArgs> RequestShowMessageBox;

        /// <summary>
        /// Occurs when the ViewModel requests to show an open file dialog.
        /// </summary>
        public event EventHandler<FileDialogEventArgs> RequestShowOpenFileDialog;

        /// <summary>
        /// Occurs when the ViewModel requests to show a save file dialog.
        /// </summary>
        public event EventHandler<FileDialogEventArgs> RequestShowSaveFileDialog;

        /// <summary>
        /// Clears the specified property of the error text.
        /// </summary>
        /// <param name="propName">Name of the property.</param>
        protected void ClearError(string propName)
        {
            if (this.errors != null)
            {
                if (this.errors.ContainsKey(propName))
                {
                    this.errors.Remove(propName);
                    // HasErrors is raised only when an entry was actually removed.
                    this.RaisePropertyChanged("HasErrors");
                }
            }
        }

        /// <summary>
        /// Clears all error text entries.
        /// </summary>
        protected void ClearErrors()
        {
            if (this.errors != null)
            {
                this.errors.Clear();
                // HasErrors is raised even when the dictionary was already empty.
                this.RaisePropertyChanged("HasErrors");
            }
        }

        /// <summary>
        /// Clears the specified property of the invalid value.
        /// </summary>
        /// <param name="propName">Name of the property.</param>
        protected void ClearInvalidValue(string propName)
        {
            if (this.invalidValues != null)
            {
                if (this.invalidValues.ContainsKey(propName))
                {
                    this.invalidValues.Remove(propName);
                    this.RaisePropertyChanged("HasInvalidValues");
                }
            }
        }

        /// <summary>
        /// Clears all invalid value entries.
        /// </summary>
        protected void ClearInvalidValues()
        {
            if (this.invalidValues != null)
            {
                this.invalidValues.Clear();
                this.RaisePropertyChanged("HasInvalidValues");
            }
        }

        /// <summary>
        /// IDataErrorInfo implementation; part 1, return a global error message.
        /// </summary>
        /// <value>The error message.</value>
        public string Error
        {
            // Always empty; per-property messages come only from the indexer.
            get { return string.Empty; }
        }

        /// <summary>
        /// Gets the specified property's invalid value.
        /// </summary>
        /// <param name="propName">Name of the property.</param>
        /// <returns>The invalid value.</returns>
        protected string GetInvalidValue(string propName)
        {
            string ret = null;

            if (this.invalidValues != null)
            {
                if (this.invalidValues.ContainsKey(propName))
                {
                    ret = this.invalidValues[propName];
                }
            }

            return ret;
        }

        /// <summary>
        /// Determines whether the specified property has an error.
        /// </summary>
        /// <param name="propName">Name of the property.</param>
        /// <returns><b>true</b> if the specified property has an error; otherwise <b>false</b>.</returns>
        protected bool HasError(string propName)
        {
            bool ret = false;

            if (this.errors != null)
            {
                if (this.errors.ContainsKey(propName))
                {
                    // Storing null or empty text clears the error without removing the key. For
                    // example, SetError("Name", "") makes this return false.
                    ret = !string.IsNullOrEmpty(this.errors[propName]);
                }
            }

            return ret;
        }

        /// <summary>
        /// Returns whether this ViewModel has an error.
        /// </summary>
        public virtual bool HasErrors
        {
            get
            {
                if (this.errors != null && this.errors.Count > 0)
                {
                    // Uses the same rule as HasError, so a dictionary holding only empty messages
                    // reports no errors.
                    return this.errors.Where(x => !string.IsNullOrEmpty(x.Value)).Count() > 0;
                }

                return false;
            }
        }

        /// <summary>
        /// Determines whether the specified property has an invalid value logged for it.
        /// </summary>
        /// <param name="propName">Name of the property.</param>
        /// <returns><b>true</b> if the specified property has an invalid value; otherwise <b>false</b>.</returns>
        protected bool HasInvalidValue(string propName)
        {
            bool ret = false;

            if (this.invalidValues != null)
            {
                // Only key presence matters here, so a stored empty string still counts as an
                // invalid value.
                ret = this.invalidValues.ContainsKey(propName);
            }

            return ret;
        }

        /// <summary>
        /// Determines whether this ViewModel has an invalid value.
        /// </summary>
        public virtual bool HasInvalidValues
        {
            get
            {
                if (this.invalidValues != null && this.invalidValues.Count > 0)
                {
                    return this.invalidValues.Where(x => !string.IsNullOrEmpty(x.Value)).Count() > 0;
                }

                return false;
            }
        }

        /// <summary>
        /// Raises the property changed event.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        protected void RaisePropertyChanged(string propertyName)
        {
            if (null != PropertyChanged)
            {
                // Handlers run synchronously on the caller's thread before this returns.
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Raises a message box event to show a message box.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="buttons">The buttons.</param>
        /// <param name="image">The image.</param>
        /// <returns>The message box result.</returns>
        protected MessageBoxResult RaiseRequestShowMessageBox(string message, MessageBoxButton buttons, MessageBoxImage image)
        {
            if (RequestShowMessageBox != null)
            {
                MessageBoxEventArgs evt = new MessageBoxEventArgs(message, buttons, image);
                RequestShowMessageBox(this, evt);
                // The result is whatever the handler wrote into the args. With no listener the
                // result is None, so a caller testing for No carries on when no UI is attached.
                return evt.Result;
            }

            return MessageBoxResult.None;
        }

        /// <summary>
        /// Raises an open file dialog event to show an open file dialog.
        /// </summary>
        /// <param name="title">The title.</param>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="defaultExtension">The default extension.</param>
        /// <param name="filter">The filter.</param>
        /// <param name="initialDirectory">The initial directory.</param>
        /// <returns>The file name.</returns>
        protected string RaiseRequestShowOpenFileDialog(string title, string fileName, string defaultExtension, string filter, string initialDirectory)
        {
            // Stays empty when no listener is attached; otherwise it is whatever the handler left
            // in RetFileName.
            string ret = string.Empty;

            if (RequestShowOpenFileDialog != null)
            {
                FileDialogEventArgs evt = new FileDialogEventArgs(title, fileName, defaultExtension, filter, initialDirectory);
                RequestShowOpenFileDialog(this, evt);
                ret = evt.RetFileName;
            }

            return ret;
        }

        /// <summary>
        /// Raises a save file dialog event to show a save file dialog.
        /// </summary>
        /// <param name="title">The title.</param>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="defaultExtension">The default extension.</param>
        /// <param name="filter">The filter.</param>
        /// <param name="initialDirectory">The initial directory.</param>
        /// <returns>The file name.</returns>
        protected string RaiseRequestShowSaveFileDialog(string title, string fileName, string defaultExtension, string filter, string initialDirectory)
        {
            // Stays empty when no listener is attached; otherwise it is whatever the handler left
            // in RetFileName.
            string ret = string.Empty;

            if (RequestShowSaveFileDialog != null)
            {
                FileDialogEventArgs evt = new FileDialogEventArgs(title, fileName, defaultExtension, filter, initialDirectory);
                RequestShowSaveFileDialog(this, evt);
                ret = evt.RetFileName;
            }

            return ret;
        }

        /// <summary>
        /// Sets the specified property's invalid value.
        /// </summary>
        /// <param name="propName">Name of the property.</param>
        /// <param name="value">The value.</param>
        protected void SetInvalidValue(string propName, string value)
        {
            if (this.invalidValues == null)
            {
                this.invalidValues = new Dictionary<string, string>();
            }

            this.invalidValues[propName] = value;
            // Raised on every call, even when the value is unchanged.
            this.RaisePropertyChanged("HasInvalidValues");
        }

        /// <summary>
        /// Sets the specified property's error text.
        /// </summary>
        /// <param name="propName">Name of the property.</param>
        /// <param name="message">The message.</param>
        protected void SetError(string propName, string message)
        {
            if (this.errors == null)
            {
                this.errors = new Dictionary<string, string>();
            }

            string prevVal = null;

            if (this.errors.ContainsKey(propName))
            {
                prevVal = this.errors[propName];
            }

            this.errors[propName] = message;

            // Raised when the key is new, when it held null, or when the text differs ordinally.
            // For example, setting "x" twice raises once, and setting "x" then "X" raises twice.
            if (prevVal == null ||
                string.Compare(prevVal, message, StringComparison.Ordinal) != 0)
            {
                this.RaisePropertyChanged("HasErrors");
            }
        }

        /// <summary>
        /// IDataErrorInfo implementation; part 2, return an indexed error message.
        /// </summary>
        /// <param name="propName">The property name.</param>
        /// <returns>The error message</returns>
        public virtual string this[string propName]
        {
            get
            {
                if (this.errors != null)
                {
                    if (this.errors.ContainsKey(propName))
                    {
                        // Can return null when SetError stored null.
                        return this.errors[propName];
                    }
                }

                return string.Empty;
            }
        }
    }
}
