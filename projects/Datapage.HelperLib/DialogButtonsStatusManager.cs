/*
 * Tracks the enabled state of a dialog's Save, Default, OK and Apply buttons and colors text boxes
 * to show whether their input is valid. Each Validate method sets a box's background to White
 * (valid) or Yellow (invalid). It then calls Activate, which switches the buttons according to
 * IsAllValid, and then IsValidValue, which sets the border and returns the result. IsAllValid only
 * inspects boxes registered through SetToBeValidatedTextBoxObjects, so a box that is validated but
 * not registered is colored without affecting the buttons. Click handlers call SetStatus to adjust
 * the buttons after a Save, Default or Apply action.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Collections.Generic;
using System.IO;
using System.Globalization;

namespace Net.DalbeTor.SOLLETIX.Datapage.HelperLib
{
    public class DialogButtonsStatusManager
    {
        #region [Enum]
        /// <summary>
        /// Each lookup below takes only the first registered button with a given role, so a second
        /// button with the same role is never enabled or disabled.
        /// </summary>
        public enum FunctionName
        {
            Save,Default,OK,Apply
        }
        #endregion
        #region [Property]
        /// <summary>
        /// Buttons passed to the constructor, searched by role on every status change.
        /// </summary>
        List<DialogButton> _buttons = new List<DialogButton>();
        /// <summary>
        /// Text boxes whose colors decide IsAllValid; filled only by SetToBeValidatedTextBoxObjects
        /// and never cleared.
        /// </summary>
        List<TextBox> _tbList = new List<TextBox>();
        #endregion
        #region [Initialize]
        /// <summary>
        /// A null array adds nothing. Apply and OK start disabled until Activate or
        /// SetStatus(Default) enables them, while Save and Default keep whatever state they already
        /// had.
        /// </summary>
        public DialogButtonsStatusManager(params DialogButton[] buttons)
        {
            if (buttons != null)
            {
                _buttons.AddRange(buttons);
            }
            var shouldDisable = _buttons.Where(p => p.FunctionName == FunctionName.Apply).FirstOrDefault();
            if (shouldDisable != null)
            {
                shouldDisable.Button.IsEnabled = false;
            }
            shouldDisable = _buttons.Where(p => p.FunctionName == FunctionName.OK).FirstOrDefault();
            if (shouldDisable != null)
            {
                shouldDisable.Button.IsEnabled = false;
            }
        }
        #endregion
        #region [Methods]
        #region [Public]
        /// <summary>
        /// should be used after "Activate"
        /// </summary>
        public bool IsAllValid
        {
            get
            {
                // A box counts as invalid only when its background is the shared Brushes.Yellow
                // instance, compared by reference. With no registered boxes this is always true,
                // so Activate then enables every button.
                return _tbList.Where(p => p.Background == Brushes.Yellow).Count() == 0;
            }
        }
        /// <summary>
        /// Save disables Save; Default disables Default and enables Save, OK and Apply; Apply
        /// disables Apply. OK, or a role with no registered button, changes nothing.
        /// </summary>
        public void SetStatus(FunctionName clickingButton)
        {
            if (_buttons == null)
                return;
            var save = _buttons.Where(p => p.FunctionName == FunctionName.Save).FirstOrDefault();
            var defaults = _buttons.Where(p => p.FunctionName == FunctionName.Default).FirstOrDefault();
            var ok = _buttons.Where(p => p.FunctionName == FunctionName.OK).FirstOrDefault();
            var apply = _buttons.Where(p => p.FunctionName == FunctionName.Apply).FirstOrDefault();
            switch (clickingButton)
            {
                case FunctionName.Save:
                    if (save != null)
                    {
                        save.Button.IsEnabled = false;
                    }
                    break;
                case FunctionName.Default:
                    if (defaults != null)
                    {
                        defaults.Button.IsEnabled = false;
                    }
                    if (save != null)
                    {
                        save.Button.IsEnabled = true;
                    }
                    if (ok != null)
                    {
                        ok.Button.IsEnabled = true;
                    }
                    if (apply != null)
                    {
                        apply.Button.IsEnabled = true;
                    }
                    break;
                case FunctionName.Apply:
                    if (apply != null)
                    {
                        apply.Button.IsEnabled = false;
                    }
                    break;
            }
        }
        /// <summary>
        /// When all registered boxes are valid, all four roles are enabled; otherwise Save, Apply
        /// and OK are disabled and Default is left as it was.
        /// </summary>
        public void Activate()
        {
            if (_buttons == null)
                return;
            var save = _buttons.Where(p => p.FunctionName == FunctionName.Save).FirstOrDefault();
            var defaults = _buttons.Where(p => p.FunctionName == FunctionName.Default).FirstOrDefault();
            var ok = _buttons.Where(p => p.FunctionName == FunctionName.OK).FirstOrDefault();
            var apply = _buttons.Where(p => p.FunctionName == FunctionName.Apply).FirstOrDefault();
            if (IsAllValid)
            {
                if (defaults != null)
                {
                    defaults.Button.IsEnabled = true;
                }
                if (save != null)
                {
                    save.Button.IsEnabled = true;
                }
                if (apply != null)
                {
                    apply.Button.IsEnabled = true;
                }
                if (ok != null)
                {
                    ok.Button.IsEnabled = true;
                }
            }
            else
            {
                if (save != null)
                {
                    save.Button.IsEnabled = false;
                }
                if (apply != null)
                {
                    apply.Button.IsEnabled = false;
                }
                if (ok != null)
                {
                    ok.Button.IsEnabled = false;
                }
            }
        }
        /// <summary>
        /// Disables Save, Apply and OK whatever the validity, leaving Default untouched. A
        /// non-empty message is shown in a modal box titled Error, and the call returns once that
        /// box is closed.
        /// </summary>
        public void Deactivate(string message)
        {
            if (_buttons == null)
                return;
            var save = _buttons.Where(p => p.FunctionName == FunctionName.Save).FirstOrDefault();
            var ok = _buttons.Where(p => p.FunctionName == FunctionName.OK).FirstOrDefault();
            var apply = _buttons.Where(p => p.FunctionName == FunctionName.Apply).FirstOrDefault();

            if (save != null)
            {
                save.Button.IsEnabled = false;
            }
            if (apply != null)
            {
                apply.Button.IsEnabled = false;
            }
            if (ok != null)
            {
                ok.Button.IsEnabled = false;
            }
            if (!string.IsNullOrEmpty(message))
            {
                System.Windows.MessageBox.Show(message, "Error", MessageBoxButton.OK);
            }
        }
        /// <summary>
        /// Appends boxes, so registering the same box twice lists it twice. Boxes must be
        /// registered before they are validated, because Activate only sees boxes already in the
        /// list.
        /// </summary>
        public void SetToBeValidatedTextBoxObjects(params TextBox[] tbArray)
        {
            _tbList.AddRange(tbArray);
        }

        /// <summary>
        /// Textbox验证通用方法
        /// </summary>
        /// <param name="textbox">Textbox</param>
        /// <param name="type">类型</param>
        /// <param name="isEnableNullOrEmpty">是否允许为空</param>
        /// <param name="min">验证的最小值</param>
        /// <param name="max">验证的最大值</param>
        /// <param name="toolTipMessage">补充toolTip Message的信息</param>
        /// <returns></returns>
        public bool Validate(TextBox textbox, Type type, bool isEnableNullOrEmpty=false, double min = double.NegativeInfinity, double max = double.PositiveInfinity, string toolTipMessage = null)
        {
            if (textbox == null)
                return false;
            // Empty text, or the word null in any letter case, counts as no value: it is valid
            // only when isEnableNullOrEmpty is set, and the range check is skipped.
            if (string.IsNullOrEmpty(textbox.Text) || string.Compare(textbox.Text, "null", true) == 0)
            {
                textbox.Background = isEnableNullOrEmpty ? Brushes.White : Brushes.Yellow;                
            }
            else
            {
                // Starts invalid and turns White only when a supported type parses within range,
                // so any type other than double or int always ends Yellow.
                textbox.Background = Brushes.Yellow;
                if (type == typeof(double))
                {
                    if (StringToDoubleRangeValidationRule.IsValueWithinRange(textbox.Text, min, max, CultureInfo.CurrentUICulture))
                    {
                        textbox.Background = Brushes.White;
                    }
                }
                else if (type == typeof(int))
                {
                    int result = 0;
                    // int.TryParse uses the current culture rather than the UI culture used for
                    // double. Text like 12.5 fails. Bounds are inclusive: with min 0 and max 100,
                    // the value 100 passes and 150 stays Yellow.
                    if (int.TryParse(textbox.Text, out result))
                    {
                        if (result >= min && result <= max)
                        {
                            textbox.Background = Brushes.White;
                        }
                    }
                }
            }
            string message = string.Format(DPApplication.GetAppResource("strErrorMaxNumberMessage"),min,max);
            // When neither bound was given, the generic input-number message replaces the
            // formatted range message.
            if (min == double.NegativeInfinity && max == double.PositiveInfinity)
            {
                message = DPApplication.GetAppResource("strErrorInputNumber");
            }

            // Only invalid boxes get a tooltip: the message, plus toolTipMessage on a new line
            // when one is given. Valid boxes have their tooltip cleared.
            textbox.ToolTip = textbox.Background == Brushes.Yellow ? message + ((string.IsNullOrEmpty(toolTipMessage)== false) ? "\r\n"+toolTipMessage:"" ): null;

            // Activate runs before IsValidValue so the buttons reflect this box's new color. The
            // return value covers this box alone, not the whole dialog.
            Activate();
            return IsValidValue(textbox);
        }        
        /// <summary>
        /// Email格式验证;
        /// 如果验证单个邮件，输入的邮箱以';'结尾
        /// 如果验证多个邮件，间隔符是';'
        /// </summary>
        /// <param name="textbox">Textbox</param>
        /// <param name="isEnableNullOrEmpty">是否允许为空。如果允许为空，在Empty的情况下设置成正确值</param>
        /// <returns></returns>
        public bool ValidateEmail(TextBox textbox, bool isEnableNullOrEmpty)
        {
            if (textbox == null)
                return false;
            // Only spaces at the ends of the whole text are trimmed. Each entry between semicolons
            // goes to IsEmail as-is, surrounding spaces included, and empty entries are dropped,
            // so a trailing ';' is harmless.
            string text = textbox.Text.Trim(' ');
            string[] emails = text.Split(';');
            List<string> emailList = emails.Where(p => !string.IsNullOrEmpty(p)).ToList<string>();
            textbox.Background = Brushes.White;
            foreach (var i in emailList)
            {
                if (!EmailAddrValidationRule.IsEmail(i))
                {
                    textbox.Background = Brushes.Yellow;
                    break;
                }
            }
            //  当不允许为空时，或者输入得为";"的情况下，为无效
            if (!isEnableNullOrEmpty && emailList.Count == 0)
            {
                textbox.Background = Brushes.Yellow;
            }
            Activate();
            return IsValidValue(textbox);
        }
        /// <summary>
        /// 目录验证
        /// </summary>
        /// <param name="textbox">Textbox</param>
        /// <returns></returns>
        public bool ValidateDirectory(TextBox textbox)
        {
            if (textbox == null)
                return false;            
            // Directory.Exists is false for empty text and for a path naming a file, so both end
            // Yellow.
            if (Directory.Exists(textbox.Text))
            {
                textbox.Background = Brushes.White;
            }
            else
            {
                textbox.Background = Brushes.Yellow;
            }
            Activate();
            return IsValidValue(textbox);
        }
        /// <summary>
        /// 目录或者文件路径验证
        /// </summary>
        /// <param name="textbox">Textbox</param>
        /// <returns></returns>
        public bool ValidatePath(TextBox textbox)
        {
            if (textbox == null)
                return false;
            // Only looks for characters from Path.GetInvalidPathChars, so empty text and paths
            // that don't exist pass as White.
            if (textbox.Text.IndexOfAny(Path.GetInvalidPathChars()) == -1)
            {
                textbox.Background = Brushes.White;
            }
            else
            {
                textbox.Background = Brushes.Yellow;
            }
            Activate();
            return IsValidValue(textbox);
        }
        /// <summary>
        /// 文件是否存在验证
        /// </summary>
        /// <param name="textbox">Textbox</param>
        /// <returns></returns>
        public bool ValidateFileExisted(TextBox textbox)
        {
            if (textbox == null)
                return false;
            // File.Exists is false for empty text and for a directory path.
            if (File.Exists(textbox.Text))
            {
                textbox.Background = Brushes.White;
            }
            else
            {
                textbox.Background = Brushes.Yellow;
            }
            Activate();
            return IsValidValue(textbox);
        }
        /// <summary>
        /// 检查输入的数据有无的验证
        /// </summary>
        /// <param name="textbox">Textbox</param>
        /// <returns></returns>
        public bool ValidateNotNullOrEmpty(TextBox textbox)
        {
            if (textbox == null)
                return false;
            // Whitespace-only text is not empty here, so a single space passes.
            if (string.IsNullOrEmpty(textbox.Text))
            {
                textbox.Background = Brushes.Yellow;
            }
            else
            {
                textbox.Background = Brushes.White;
            }
            Activate();
            return IsValidValue(textbox);
        }
        public bool ValidateTimeFormat(TextBox textbox)
        {
            if (textbox == null)
                return false;
            if (TimeFormatValidationRule.IsTimeFormat(textbox.Text))
            {
                textbox.Background = Brushes.White;
            }
            else
            {
                textbox.Background = Brushes.Yellow;
            }
            Activate();
            return IsValidValue(textbox);
        }
        /// <summary>
        /// 零件名的验证验证
        /// </summary>
        /// <param name="textbox">Textbox</param>
        /// <param name="result">验证结果的返回值，如果是否符合零件名禁用条件</param>
        /// <returns></returns>
        public bool ValidatePartName(TextBox textbox, bool result)
        {
            if (textbox == null)
                return false;
            // The caller does the check; this only turns result into the box's color and updates
            // the buttons.
            if (result)
            {
                textbox.Background = Brushes.White;
            }
            else
            {
                textbox.Background = Brushes.Yellow;
            }
            Activate();
            return IsValidValue(textbox);
        }
        #endregion
        #region [Private]
        /// <summary>
        /// Only the shared Brushes.White instance counts as valid. Yellow or any other brush gives
        /// a red border of thickness 1 and returns false.
        /// </summary>
        private bool IsValidValue(TextBox textbox)
        {
            if (textbox.Background == Brushes.White)
            {
                textbox.BorderBrush = Brushes.Transparent;
                return true;
            }
            else
            {
                textbox.BorderBrush = Brushes.Red;
                textbox.BorderThickness = new Thickness(1);
                return false;
            }
        }
        #endregion
        #endregion
        #region    [Button]
        /// <summary>
        /// Pairs a Button with its role; both are fixed at construction, so the Apply initializer
        /// of the role field is always overwritten.
        /// </summary>
        public class DialogButton
        {
            Button _button;
            FunctionName _functionName = FunctionName.Apply;
            public DialogButton(Button btn, FunctionName name)
            {
                _button = btn;
                _functionName = name;
            }
            public Button Button
            {
                get
                {
                    return _button;
                }
            }

            public FunctionName FunctionName
            {
                get
                {
                    return _functionName;
                }
            }
        }
        #endregion
    }

}
