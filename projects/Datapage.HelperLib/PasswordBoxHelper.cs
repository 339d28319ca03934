/*
 * Lets a PasswordBox's text be bound through an attached Password property, because PasswordBox
 * does not expose its own Password as a dependency property. Text flows both ways. A new bound
 * value reaches OnPasswordChanged, which writes it into the box. Typing raises PasswordChanged,
 * whose handler copies the box text back into the attached property. The IsUpdate flag is set only
 * around that copy-back, so OnPasswordChanged can tell the change came from the box and does not
 * write the same text into it again. The Attach property hooks or unhooks the PasswordChanged
 * handler independently of any value change.
 */
using System.Windows;
using System.Windows.Controls;

namespace Net.DalbeTor.SOLLETIX.Datapage.HelperLib
{
    /// <summary>
    /// PasswordBoxのパスワードを拾うAttachedProperty定義
    /// </summary>
    public static class PasswordBoxHelper
    {
        // 依存関係プロパティを定義
        public static readonly DependencyProperty PasswordProperty =
            DependencyProperty.RegisterAttached("Password",
            typeof(string),
            typeof(PasswordBoxHelper),
            new FrameworkPropertyMetadata(string.Empty, OnPasswordChanged));

        // パスワード反映中かどうかを示す依存関係プロパティ
        public static readonly DependencyProperty isUpdateProperty =
            DependencyProperty.RegisterAttached("IsUpdate",
            typeof(bool),
            typeof(PasswordBoxHelper));

        /// <summary>
        /// Attach can hook the handler before any value arrives. OnPasswordChanged runs only when
        /// Password actually differs from its empty default, so a box whose bound value stays empty
        /// would otherwise never copy typed text back.
        /// </summary>
        public static readonly DependencyProperty AttatchProperty =
            DependencyProperty.RegisterAttached("Attach",
        typeof(bool),
        typeof(PasswordBoxHelper),
        new PropertyMetadata(false, Attach));

        /// <summary>
        /// DependencyPropertyが変更された場合に、PasswordBoxにその値を設定するメソッド
        /// </summary>
        /// <param name="sender">DependencyPropertyが変更されたPasswordBox</param>
        /// <param name="e">変更された内容</param>
        private static void OnPasswordChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            // DependencyObject型で通知されるので、PasswordBoxか確認したうえで処理
            var passwordBox = sender as PasswordBox;
            // Callbacks on any other element type are ignored, so the Password property has no
            // effect outside a PasswordBox.
            if (passwordBox != null)
            {
                // PasswordBoxに値をセットする
                var newPassword = e.NewValue as string;
                // 依存関係プロパティのsetアクセサを実行した場合は無限ループになるので避ける
                if (!GetIsUpdate(passwordBox))
                {
                    // Assigning Password raises PasswordChanged, whose handler writes the same
                    // text back into this property. Since that value is unchanged, the property
                    // system raises no further callback.
                    passwordBox.Password = newPassword;
                }

                // イベントハンドラの二重登録を防いだうえで登録する
                passwordBox.PasswordChanged -= passwordBox_PasswordChanged;
                // This callback runs for each new value, so removing the handler first keeps it
                // from being subscribed again on every change.
                passwordBox.PasswordChanged += passwordBox_PasswordChanged;
            }
        }

        /// <summary>
        /// Attatchプロパティが変更された際、PasswordBoxにイベントを追加または削除するメソッド
        /// </summary>
        /// <param name="sender">DependencyPropertyが変更されたPasswordBox</param>
        /// <param name="e">変更された内容</param>
        private static void Attach(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            var passwordBox = sender as PasswordBox;
            if (passwordBox == null)
            {
                return;
            }
            // 変更前がtrue、変更後がfalseの場合はイベントを削除
            if ((bool)e.OldValue)
            {
                // Old and new values are checked separately, so true to false unhooks and false to
                // true hooks. Assigning true again when it is already true does not invoke this
                // callback at all.
                passwordBox.PasswordChanged -= passwordBox_PasswordChanged;
            }
            // 変更前がfalse、変更後がtrueの場合はイベントを追加
            if ((bool)e.NewValue)
            {
                passwordBox.PasswordChanged += passwordBox_PasswordChanged;
            }
        }

        /// <summary>
        /// 依存関係プロパティのデフォルト アクセサ（+定型文）
        /// </summary>
        public static void SetPassword(DependencyObject dp, string value)
        {
            dp.SetValue(PasswordProperty, value);
        }

        /// <summary>
        /// 依存関係プロパティのデフォルト アクセサ（+定型文）
        /// </summary>
        public static string GetPassword(DependencyObject dp)
        {
            return (string)dp.GetValue(PasswordProperty);
        }

        /// <summary>
        /// 依存関係プロパティのデフォルト アクセサ（+定型文）
        /// </summary>
        public static void SetIsUpdate(DependencyObject dp, bool value)
        {
            dp.SetValue(isUpdateProperty, value);
        }

        /// <summary>
        /// 依存関係プロパティのデフォルト アクセサ（+定型文）
        /// </summary>
        public static void SetAttach(DependencyObject dp, bool value)
        {
            dp.SetValue(AttatchProperty, value);
        }

        /// <summary>
        /// 依存関係プロパティのデフォルト アクセサ（+定型文）
        /// </summary>
        public static bool GetAttach(DependencyObject dp)
        {
            return (bool)dp.GetValue(AttatchProperty);
        }

        /// <summary>
        /// 依存関係プロパティのデフォルト アクセサ（+定型文）
        /// </summary>
        public static bool GetIsUpdate(DependencyObject dp)
        {
            return (bool)dp.GetValue(isUpdateProperty);
        }

        /// <summary>
        /// パスワードが変更された場合イベントハンドラで処理する
        /// </summary>
        private static void passwordBox_PasswordChanged(object sender, RoutedEventArgs e)
        {
            var passwordBox = sender as PasswordBox;
            // IsUpdate is true only while SetPassword runs, so the OnPasswordChanged callback it
            // triggers skips writing into the box and leaves its text and caret alone. Example:
            // typing "ab" after "a" copies "ab" into the property, and the callback sees IsUpdate
            // true. Afterwards the flag is false again, so the next value coming from the binding
            // is written into the box.
            if (passwordBox != null)
            {
                // パスワードを反映した直後はsetアクセサを処理しないようにしておく
                // （無限ループ防止用）
                SetIsUpdate(passwordBox, true);
                // 依存関係プロパティを更新するのはここだけ！！
                SetPassword(passwordBox, passwordBox.Password);
                // パスワードを反映したら、次に変更されたときにsetアクセサを処理するように戻す
                SetIsUpdate(passwordBox, false);
            }
        }
    }
}
