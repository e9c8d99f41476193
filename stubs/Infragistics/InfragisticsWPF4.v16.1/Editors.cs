// Stand-in for the Infragistics WPF v16.1 editors (Infragistics.Windows.Editors: XamTextEditor,
// XamNumericEditor, XamMaskedEditor, XamCheckEditor, ValueEditor, ValuePresenter), not served.
// Plain stand-in: the types and members 016 uses, no rendering or editing logic.
using System;
using System.Windows;
using System.Windows.Controls;

namespace Infragistics.Windows.Editors
{
    public class ValueEditor : Control
    {
        public static readonly DependencyProperty IsReadOnlyProperty = DependencyProperty.Register(
            "IsReadOnly", typeof(bool), typeof(ValueEditor), new PropertyMetadata(false));
        public bool IsReadOnly { get => (bool)GetValue(IsReadOnlyProperty); set => SetValue(IsReadOnlyProperty, value); }
        public object Value { get; set; }
        /// <summary>
        /// Neither enters nor leaves edit mode in this stub, and both return false; the library's
        /// editor switches mode and reports whether it did.
        /// </summary>
        public bool StartEditMode() => false;
        public bool EndEditMode(bool acceptChanges, bool force) => false;
    }

    public class TextEditorBase : ValueEditor { public int SelectionLength { get; set; } }
    public class XamTextEditor : TextEditorBase { }

    public class XamMaskedEditor : TextEditorBase
    {
        public string Mask { get; set; }
        public char PromptChar { get; set; }
        public MaskSelectAllBehavior SelectAllBehavior { get; set; }
    }

    public class XamNumericEditor : XamMaskedEditor { }
    public class XamCheckEditor : ValueEditor { }

    public class ValuePresenter : ContentControl
    {
        public ValueEditor Editor { get; set; }
        public bool IsEditingAllowed { get; set; }
        public object Value { get; set; }
    }

    public enum MaskSelectAllBehavior { Default, SelectAllCharacters }
}
