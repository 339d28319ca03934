/*
 * Edits a stored OutConditions value through three radio buttons, Mean, Any and Last.
 * RefreshDialog copies the value into the radios, and SetValue copies the checked radio back. Save
 * writes and saves the value, Default resets it and reloads the radios, and OK submits it and
 * closes with DialogResult true. A DialogButtonsStatusManager handles only Save and Default, and
 * no text boxes are registered with it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Effects;


namespace Net.DalbeTor.SOLLETIX.Datapage.HelperLib
{
    /// <summary>
    /// Interaction logic for MonitorOutConditionDialog.xaml
    /// </summary>
    public partial class MonitorOutConditionDialog : Window
    {
        RegistryValue<OutConditions> _regOutCondition;
        DialogButtonsStatusManager _buttonManager;
        public MonitorOutConditionDialog(RegistryValue<OutConditions> outCondition)
        {
            InitializeComponent();
            _regOutCondition = outCondition;
            RefreshDialog();
            // Created after RefreshDialog. OK is not registered, so its enabled state is not
            // managed here.
            _buttonManager = new DialogButtonsStatusManager(
                new DialogButtonsStatusManager.DialogButton(btnSave, DialogButtonsStatusManager.FunctionName.Save),
                new DialogButtonsStatusManager.DialogButton(btnDefault, DialogButtonsStatusManager.FunctionName.Default)              
                );
        }
        #region [Methods]
        private void RefreshDialog()
        {
            rbMean.IsChecked = _regOutCondition.BindingValue == OutConditions.Mean;
            rbAny.IsChecked = _regOutCondition.BindingValue == OutConditions.Any;
            rbLast.IsChecked = _regOutCondition.BindingValue == OutConditions.Last;
        }
        private void SetValue()
        {
            if (_regOutCondition == null)
                return;
            // '?? false' treats an unset IsChecked as unchecked. If no radio is checked, the
            // stored value stays unchanged.
            if (rbMean.IsChecked ?? false)
                _regOutCondition.BindingValue=OutConditions.Mean;
            else if (rbAny.IsChecked ?? false)
                _regOutCondition.BindingValue = OutConditions.Any;
            else if (rbLast.IsChecked ?? false)
                _regOutCondition.BindingValue = OutConditions.Last;
        }
        #endregion
        #region [Button]
        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            // The button state changes before the null check, so Save is disabled even when there
            // is no stored value.
            _buttonManager.SetStatus(DialogButtonsStatusManager.FunctionName.Save);
            if (_regOutCondition == null) return;
            SetValue();
            _regOutCondition.Save();
        }

        private void btnDefault_Click(object sender, RoutedEventArgs e)
        {
            _buttonManager.SetStatus(DialogButtonsStatusManager.FunctionName.Default);
            if (_regOutCondition == null) 
                return;
            // RefreshDialog then shows the reset value in the radios.
            _regOutCondition.Default();
            RefreshDialog();
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            if (_regOutCondition != null)
            {
                SetValue();
                _regOutCondition.Submit();
            }
            DialogResult = true;
        }
        #endregion
    }
}
