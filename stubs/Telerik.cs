// Stand-in for the Telerik UI for WinForms controls (Telerik.WinControls.UI), which cannot be had
// here: each control is a thin subclass of the matching WinForms control, with only the members
// that the project uses.
using System;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    public class RadPageView : TabControl { }

    public class RadPageViewPage : TabPage { }

    public class RadButton : Button { }

    public class RadGroupBox : GroupBox { }

    public class RadLabel : Label { }

    public class RadTextBox : TextBox { }

    public class RadSpinEditor : NumericUpDown { }

    public class RadGridView : DataGridView { }

    public class StateChangedEventArgs : EventArgs { }

    public delegate void StateChangedEventHandler(object sender, StateChangedEventArgs args);

    public class RadCheckBox : CheckBox
    {
        public event StateChangedEventHandler ToggleStateChanged;

        protected override void OnCheckedChanged(EventArgs e)
        {
            base.OnCheckedChanged(e);
            ToggleStateChanged?.Invoke(this, new StateChangedEventArgs());
        }
    }
}
