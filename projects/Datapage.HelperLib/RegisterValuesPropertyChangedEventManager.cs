using System.ComponentModel;

namespace Net.DalbeTor.SOLLETIX.Datapage.HelperLib
{
    /// <summary>
    /// Datapage3. RegisterValuesPropertyChangedEventManager は PropertyChanged（プロパティ変更に関するイベント）
    /// を管理します。
    /// </summary>
    public sealed class RegisterValuesPropertyChangedEventManager : WeakEventManagerBase<RegisterValuesPropertyChangedEventManager>
    {
        /// <summary>
        /// Datapage3. DPRegister で生成したオブジェクトを受け取り、
        /// Datapage3. source の ValuesPropertyChanged イベントにイベントハンドラを追加します。
        /// </summary>
        /// <param name="source">イベント発生元</param>
        protected sealed override void StartListeningTo(object source)
        {
            // Sources that don't implement INotifyPropertyChanged are ignored; any that do must be
            // a DPRegister, or the cast throws InvalidCastException.
            if (source is INotifyPropertyChanged)
            {
                ((DPRegister)source).ValuesPropertyChanged += DeliverEvent;
            }
        }
        /// <summary>
        /// Datapage3. DPRegister で生成したオブジェクトを受け取り、
        /// Datapage3. source で ValuesPropertyChanged イベントにイベントハンドラを削除します。
        /// </summary>
        /// <param name="source">イベント発生元</param>
        protected sealed override void StopListeningTo(object source)
        {
            // Must mirror StartListeningTo so that the same DeliverEvent handler is removed.
            if (source is INotifyPropertyChanged)
            {
                ((DPRegister)source).ValuesPropertyChanged -= DeliverEvent;
            }
        }
    }
}
