/*
 * Holds a selectable wrapper that pairs an object with an IsSelected flag that raises change
 * notifications. It also holds a PropertyChangedEventArgs subclass that carries an IRegistryValue
 * alongside the property name.
 */
using System.ComponentModel;
namespace Net.DalbeTor.SOLLETIX.Datapage.HelperLib
{
    /// <summary>
    /// Datapage3.(corevision)Selectable は、corevision にみられる「選択対象（各プロパティの表示属性、オブジェクトの属性表示）」を管理します。
    /// ref:iSelectable
    /// </summary>
    public class Selectable<T> : INotifyPropertyChanged, ISelectable
    {
        /// <summary>
        /// プロパティ変更通知イベント
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Backing field for RefObject. No notification is raised when it changes.
        /// </summary>
        private T _refObject;
        /// <summary>
        /// プロパティ変更の通知
        /// </summary>
        /// <param name="propertyName">変更されたプロパティ名</param>
        protected void SendPropertyChanged(string propertyName)
        {
            // Nothing is raised when no handler is subscribed.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        /// <summary>
        /// 選択の状態表示
        /// </summary>
        public bool IsSelected
        {
            get
            {
                return _isSelected;
            }
            set
            {
                // Assigning the current value raises no event, so bindings are notified only on
                // real changes.
                if (_isSelected != value)
                {
                    _isSelected = value;
                    SendPropertyChanged("IsSelected");
                }
            }
        }
        /// <summary>
        /// New wrappers start selected and report true until IsSelected is cleared.
        /// </summary>
        private bool _isSelected = true;

        #region ISelectable メンバ

        /// <summary>
        /// インターフェース実体を取得・設定する
        /// </summary>
        public T RefObject
        {
            get
            {
                return this._refObject;
            }
            set
            {
                // Setting RefObject raises no PropertyChanged, so bindings to it do not refresh
                // when the object is replaced.
                this._refObject = value;
            }
        }

        #endregion
    }
    /// <summary>
    /// Datapage3. RegisterValuesPropertyChangedEventArgs は、PropertyChangedEventArg を継承して値の状態を格納します。
    /// Datapage3.ValuesPropertyChanged で使用
    /// </summary>
    public class RegisterValuesPropertyChangedEventArgs : PropertyChangedEventArgs
    {
        /// <summary>
        /// RefValue を取得。
        /// </summary>
        public IRegistryValue RefValue
        {
            get
            {
                return this._refValue;
            }
        }
        private IRegistryValue _refValue;
        /// <summary>
        /// Datapage3.RegisterValuesPropertyChangedEventArgs のコンストラクタ
        /// </summary>
        /// <param name="refValue">変更された値</param>
        /// <param name="propertyName">変更されたプロパティ名</param>
        public RegisterValuesPropertyChangedEventArgs(IRegistryValue refValue, string propertyName)
            : base(propertyName)
        {
            // The value is fixed at construction, since RefValue has no setter.
            this._refValue = refValue;
        }
    }
}
