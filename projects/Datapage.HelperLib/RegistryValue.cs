/*
 * Keeps one named setting as three values: a default, a committed Value, and an editable
 * BindingValue that WPF controls can bind to. Value and BindingValue are read from the registry
 * under the owner's FullKey on first access. Submit commits the binding value, Cancel reverts it,
 * and Save writes it back only when it differs from the default. Array and generic types are
 * treated as lists held in separate instances and copied item by item. Changes raise
 * PropertyChanged and are forwarded up the owner chain, and RegistryValueList stores a list of T
 * as one string with cached typed views of it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Media;
using Microsoft.Win32;

namespace Net.DalbeTor.SOLLETIX.Datapage.HelperLib
{
    /// <summary>
    /// Load reads Value and BindingValue while it already holds lock(this); this works because C#
    /// locks are reentrant on the same thread.
    /// </summary>
    public class RegistryValue<T> : INotifyPropertyChanged, IRegistryValue, ISerializableObject
    {
        /// <summary>
        /// Backing delegate for PropertyChanged, updated without a lock by the event accessors.
        /// </summary>
        private PropertyChangedEventHandler _propertyChanged;

        protected DPRegister _owner;
        protected string     _name;
        protected T          _value;
        protected T          _bindingValue;
        protected T          _defaultValue;
        /// <summary>
        /// False until Load runs or Value is assigned. While it is false, IsValueChanged reports
        /// false and the Value and BindingValue getters call Load.
        /// </summary>
        protected bool       _hasLoaded;

        public RegistryValue(DPRegister owner, string name, T defaultValue)
        {
            lock(this)
            {
                _owner = owner;
                _name = name;
                _defaultValue = defaultValue;

                // For lists, _value and _bindingValue get their own new instances filled with the
                // default's items, so editing the binding list never changes the committed list or
                // the default. Scalar types start with the default in all three fields.
                if (this.IsGenericType())
                {
                    Type type = typeof(T);
                    _value = (T)type.Assembly.CreateInstance(type.FullName);
                    _bindingValue = (T)type.Assembly.CreateInstance(type.FullName);
                    Console.WriteLine("RegistryValue.Constructor~~ _value={0},_bindingValue={1}", _value.GetHashCode(), _bindingValue.GetHashCode());

                    IEnumerator enumerator = (_defaultValue as IList).GetEnumerator();
                    while (enumerator.MoveNext())
                    {
                        (_value as IList).Add(enumerator.Current);
                        (_bindingValue as IList).Add(enumerator.Current);
                    }
                }
                else
                {
                    _bindingValue = _value = _defaultValue;
                }
            }
           
        }


        // for saving the registry value
        public virtual void Save()
        {
            // The entry is deleted first, so a value equal to the default leaves no entry behind.
            DPReg.DeleteRegValue(FullKey, _name);

            CultureInfo oldCultureInfo = null;
            try
            {
                oldCultureInfo = Thread.CurrentThread.CurrentCulture;
                // The en-US culture makes numbers formatted during the save use '.' as the decimal
                // point whatever the user's culture, so 1.5 is written rather than 1,5; the
                // finally block restores the old culture.
                Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
                Type type = typeof(T);
                if (type.IsClass)
                {
                    if (type.IsGenericType)
                    {
                        // Lists are compared with the default by their joined text (string lists
                        // joined with ','), and only a differing list is written. Generic types
                        // other than these three are not written at all.
                        if (type.IsAssignableFrom(typeof(List<string>)))
                        {
                            List<string> items = _bindingValue as List<string>;
                            if (!string.Equals(DPApplication.ConvertListToString(items, ","),
                                DPApplication.ConvertListToString(_defaultValue as List<string>, ",")))
                            {
                                DPReg.SetRegValue(FullKey, _name, DPApplication.ConvertListToString(items, ","));
                            }
                        }
                        else if (type.IsAssignableFrom(typeof(List<Int32>)))
                        {
                            List<Int32> items = _bindingValue as List<Int32>;
                            if (!string.Equals(DPApplication.ConvertListToString(items),
                                DPApplication.ConvertListToString(_defaultValue as List<Int32>)))
                            {
                                DPReg.SetRegValue(FullKey, _name, DPApplication.ConvertListToString(items));
                            }
                        }
                        else if (type.IsAssignableFrom(typeof(List<Double>)))
                        {
                            List<Double> items = _bindingValue as List<Double>;
                            if (!string.Equals(DPApplication.ConvertListToString(items),
                                DPApplication.ConvertListToString(_defaultValue as List<Double>)))
                            {
                                DPReg.SetRegValue(FullKey, _name, DPApplication.ConvertListToString(items));
                            }
                        }
                    }
                    else
                    {
                        // A non-list class is written when exactly one side is null, or when both
                        // exist and their ToString texts differ; a Brush whose text equals the
                        // default's is not written.
                        if ((_bindingValue == null && _defaultValue != null) ||
                        (_bindingValue != null && _defaultValue == null))
                        {
                            DPReg.SetRegValue(FullKey, _name, _bindingValue);
                        }
                        else if (_bindingValue != null && _defaultValue != null &&
                           !string.Equals(_bindingValue.ToString(), _defaultValue.ToString()))
                        {
                            DPReg.SetRegValue(FullKey, _name, _bindingValue);
                        }
                    }
                }
                else
                {
                    // Value types such as int, bool, double and enums are compared by their text
                    // under en-US.
                    if (!string.Equals(_bindingValue.ToString(), _defaultValue.ToString()))
                    {
                        DPReg.SetRegValue(FullKey, _name, _bindingValue);
                    }
                }
                
            }
            catch (Exception ex)
            {
                ExceptionHandler.ThrowException(ex);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = oldCultureInfo;
            }

           
        }

        // for loading the registry value
        public virtual void Load()
        {
            try
            {
                lock (this)
                {
                    // Set before any Value or BindingValue access below, since those getters would
                    // otherwise call Load again.
                    _hasLoaded = true;


                    Type type = typeof(T);

                    // The default is passed to DPReg.GetValue with the key and the name; the
                    // result is converted by type below.
                    object regValue = DPReg.GetValue(FullKey, _name, _defaultValue);

                    if (type.IsEnum)
                    {
                        // Text that does not name an enum member gives DefaultValue through
                        // ParseEnum.
                        Value = (T)DPApplication.ParseEnum(type, regValue.ToString(), DefaultValue, true);
                    }
                    else if (type.IsValueType)
                    {
                        if (type == typeof(int))
                        {
                            // int and bool use Parse, which throws on text that is not a number or
                            // true/false; the exception goes to ExceptionHandler.ThrowException.
                            Value = (T)(object)int.Parse(regValue.ToString());
                        }
                        else if (type == typeof(bool))
                        {
                            Value = (T)(object)bool.Parse(regValue.ToString());
                        }
                        else if (type == typeof(double))
                        {

                            Value = (T)(object)DPApplication.ToDouble(regValue.ToString());
                        }
                        else
                        {
                            // The WPF types are read in LoadMediaValue, so that Load itself runs
                            // where WPF is not installed.
                            LoadMediaValue(type, regValue);
                        }
                    }
                    else if (type.IsClass)
                    {
                        if (type.IsGenericType)
                        {
                            if (type.IsAssignableFrom(typeof(List<string>)))
                            {
                                // Lists are read again with the default turned into the same
                                // joined text that Save writes, then split into a new list that
                                // replaces _value.
                                regValue = DPReg.GetValue(FullKey, _name, DPApplication.ConvertListToString(_defaultValue as List<string>, ","));
                                Value = (T)(object)DPApplication.ConvertStringToList(regValue.ToString(), ",");
                            }
                            else if (type.IsAssignableFrom(typeof(List<Int32>)))
                            {
                                regValue = DPReg.GetValue(FullKey, _name, DPApplication.ConvertListToString(_defaultValue as List<Int32>));
                                Value = (T)(object)DPApplication.ConvertStringToIntList(regValue.ToString());
                            }
                            else if (type.IsAssignableFrom(typeof(List<Double>)))
                            {
                                regValue = DPReg.GetValue(FullKey, _name, DPApplication.ConvertListToString(_defaultValue as List<Double>));
                                Value = (T)(object)DPApplication.ConvertStringToDoubleList(regValue.ToString());
                            }
                        }
                        else
                        {
                            if (regValue == null)
                            {
                                // A null registry result for a non-list class sets Value to null.
                                Value = (T)(object)null;
                            }
                            else if (type == typeof(string))
                            {
                                // Strings are trimmed of surrounding whitespace on load.
                                Value = (T)(object)regValue.ToString().Trim();
                            }
                            else
                            {
                                LoadMediaValue(type, regValue);
                            }
                        }
                    }

                    // Assigning Value already resyncs the binding value through Cancel, but only
                    // when Value changed. This step makes BindingValue match Value in every case,
                    // copying items for lists so the binding list keeps its own instance.
                    if (IsGenericType())
                    {
                        (BindingValue as System.Collections.IList).Clear();

                        IEnumerator enumerator = (_value as IList).GetEnumerator();
                        while (enumerator.MoveNext())
                        {
                            (BindingValue as IList).Add(enumerator.Current);
                        }
                    }
                    else
                    {
                        BindingValue = Value;
                    }
                    
                }
            }
            catch(Exception ex)
            {
                ExceptionHandler.ThrowException(ex);
            }
        }

        /// <summary>
        /// Converts registry text for WPF types with their standard converters, for example "Bold"
        /// to a FontWeight or "#FF0000" to a Color. For any other type, Value stays unchanged.
        /// </summary>
        private void LoadMediaValue(Type type, object regValue)
        {
                        if (type == typeof(FontWeight))
                        {
                            Value = (T)(new FontWeightConverter()).ConvertFromString(regValue.ToString());
                        }
                        else if (type == typeof(FontStyle))
                        {
                            Value = (T)(new FontStyleConverter()).ConvertFromString(regValue.ToString());
                        }
                        else if (type == typeof(Color))
                        {
                            Value = (T)(ColorConverter.ConvertFromString(regValue.ToString()));
                        }
                            else if (type == typeof(System.Windows.Media.Brush))
                            {
                                Value = (T)new BrushConverter().ConvertFromString(regValue.ToString().Trim());
                            }
                            else if (type == typeof(System.Windows.Media.FontFamily))
                            {
                                Value = (T)new FontFamilyConverter().ConvertFromString(regValue.ToString().Trim());
                            }
        }

        // for set binding value to default value
        public virtual void Default()
        {
            // Only BindingValue is reset, so the default becomes committed only after Submit. For
            // lists, the binding list instance is refilled rather than replaced, which sends no
            // change notification.
            if (IsGenericType())
            {
                CopyItems(_defaultValue as IList, this.BindingValue as IList);
            }
            else
            {
                BindingValue = _defaultValue;
            }
        }

        // Replaces the items of a list copy with those of another list; the instance is kept.
        private static void CopyItems(IList source, IList target)
        {
            // Source and target must be different lists, since clearing the target first would
            // also empty the source.
            target.Clear();
            foreach (object item in source)
            {
                target.Add(item);
            }
        }

        public virtual void Submit()
        {
            if (IsGenericType())
            {
                // Lists are copied item by item without a check, since IsValueChanged is always
                // true for them. Scalars commit only when they differ, through the Value setter,
                // so listeners are notified.
                CopyItems(_bindingValue as IList, this.Value as IList);
            }
            else
            {
                if (IsValueChanged)
                {
                    Value = _bindingValue;
                }
            }
        }

        /// <summary>
        /// Reverts BindingValue to the committed Value. The Value setter also calls this, so every
        /// change of Value drops a pending edit.
        /// </summary>
        public virtual void Cancel()
        {
            if (IsGenericType())
            {
                (this.BindingValue as System.Collections.IList).Clear();

                IEnumerator enumerator = (_value as IList).GetEnumerator();
                while (enumerator.MoveNext())
                {
                    (this.BindingValue as IList).Add(enumerator.Current);
                }
            }
            else
            {
                if (IsValueChanged)
                {
                    BindingValue = _value;
                }
            }
        }

        public virtual void CopyFrom(IRegistryValue refValue)
        {
            // A value with another type argument is ignored, because the cast yields null.
            RegistryValue<T> ref1 = refValue as RegistryValue<T>;
            if (ref1 != null)
            {
                lock(this)
                {
                    // Assigning only differing values avoids notifications that carry no change.
                    // For lists, the items of the other instance's lists are copied into this
                    // instance's own lists.
                    if (IsGenericType())
                    {
                        CopyItems(ref1._bindingValue as IList, _bindingValue as IList);
                        CopyItems(ref1._value as IList, _value as IList);

                        SendPropertyChanged("BindingValue");
                        SendPropertyChanged("Value");
                    }
                    else
                    {
                    if (!object.Equals(_bindingValue, ref1._bindingValue))
                    {
                        BindingValue = ref1._bindingValue;
                    }

                    if (!object.Equals(_value, ref1._value))
                    {
                        Value = ref1 ._value;
                    }
                    }
                    // The loaded flag is copied too, so a copy of an unloaded value still reads
                    // the registry on first access.
                    _hasLoaded = ref1._hasLoaded;
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged
        {
            // Combines with the current delegate and publishes the result with CompareExchange. If
            // another thread changed the field in between, CompareExchange returns that newer
            // delegate and the loop retries from it.
            add
            {
                PropertyChangedEventHandler handler = _propertyChanged;
                PropertyChangedEventHandler pre;
                do
                {
                    pre = handler;
                    PropertyChangedEventHandler now = (PropertyChangedEventHandler)Delegate.Combine(pre, value);
                    handler = Interlocked.CompareExchange(ref _propertyChanged, now, pre);
                }while(handler != pre);
            }

            // Removal uses the same retry loop with Delegate.Remove.
            remove
            {
                PropertyChangedEventHandler handler = _propertyChanged;
                PropertyChangedEventHandler pre;
                do
                {
                    pre = handler;
                    PropertyChangedEventHandler now = (PropertyChangedEventHandler)Delegate.Remove(pre, value);
                    handler = Interlocked.CompareExchange(ref _propertyChanged, now, pre);
                } while (handler != pre);
            }
        }

        protected void SendPropertyChanged(String propertyName)
        {
            PropertyChangedEventHandler handler = null; 
            // The delegate is copied under the lock and raised from the local copy, so a
            // concurrent removal cannot make it null between the check and the call.
            lock (this)
            {
                handler = _propertyChanged;
            }
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }

            // Each ancestor register is told through SendValuesPropertyChanged, walking Owner
            // until it is null.
            DPRegister parentRegister = Owner;
            while (parentRegister != null) 
            {
                parentRegister.SendValuesPropertyChanged(this, propertyName);;
                parentRegister = parentRegister.Owner;
            }
        }

        public DPRegister Owner
        {
            get { return _owner; }
        }

        public string Name
        {
            get { return _name; }
            // Notifies only on an actual change; Name is also the value name used under FullKey
            // for registry reads and writes.
            set { 
                if (_name != value)
                {
                    _name = value;
                    SendPropertyChanged("Name");
                }
            }
        }

        public T Value
        {
            get
            {
                // The first read loads from the registry, and the lock keeps two threads from
                // loading at once.
                lock(this)
                {
                    if (!_hasLoaded)
                    {
                        Load();
                    }
                }
                return _value;
            }
            set
            {
                lock (this)
                {
                    // Marks the value as loaded, so assigning Value before any read keeps a later
                    // read from replacing it with the registry value.
                    _hasLoaded = true;
                    // object.Equals means the same instance for lists. An equal value raises
                    // nothing and leaves BindingValue as it is.
                    if (!object.Equals(_value, value))
                    {
                        _value = value;
                        SendPropertyChanged("Value");

                        // Cancel brings BindingValue in line with the new Value.
                        this.Cancel();

                        NotifyIsValueChangedPropertyChanged();
                    }
                }
            }
        }

        public T BindingValue
        {
            get
            {
                lock (this)
                {
                    if (!_hasLoaded)
                    {
                        Load();
                    }
                }
                return _bindingValue;
            }
            set
            {
                lock (this)
                {
                    // Unlike the Value setter, this does not set _hasLoaded, so a later first read
                    // still calls Load, which replaces the assigned binding value with Value.
                    if (!object.Equals(_bindingValue, value))
                    {
                        _bindingValue = value;

                        SendPropertyChanged("BindingValue");

                        NotifyIsValueChangedPropertyChanged();
                    }
                }
            }
        }

        public T DefaultValue
        {
            get { return _defaultValue; }
        }

        public string FullKey
        {
            get
            {
                // Without an owner, FullKey is null and the registry calls receive a null key.
                if (_owner == null)
                {
                    return null;
                }
                return _owner.FullKey;
            }
        }

        public Object IValue
        {
            get { return Value; }
            set
            {
                // Only an exact runtime type match is assigned: with T as Brush, a SolidColorBrush
                // is ignored, and a null value throws NullReferenceException at GetType.
                if (value.GetType() == typeof(T))
                {
                    Value = (T)value;
                }
            }
        }

        public Object IBindingValue
        {
            get { return BindingValue; }
            set
            {
                if (value.GetType() == typeof(T))
                {
                    BindingValue = (T)value;
                }
            }
        }

        public Object IDefaultValue
        {
            get { return _defaultValue; }
        }

        public bool IsValueChanged
        {
            get
            {
                // Before loading, nothing counts as changed. Lists always count as changed because
                // their items are not compared, and scalars compare Value with the binding value
                // through object.Equals.
                if (!_hasLoaded)
                {
                    return false;
                }
                if (this.IsGenericType())
                {
                    return true;
                }
                return !object.Equals(Value, _bindingValue);
            }
        }

        /// <summary>
        /// The notification on this value also reaches the owners as SendValuesPropertyChanged, and
        /// each owner additionally raises its own IsValueChanged.
        /// </summary>
        private void NotifyIsValueChangedPropertyChanged()
        {
            SendPropertyChanged("IsValueChanged");

            DPRegister parentRegister = Owner;
            while (parentRegister != null)
            {
                parentRegister.SendPropertyChanged("IsValueChanged");
                parentRegister = parentRegister.Owner;
            }
        }

        public String ObjectID
        {
            get;
            set;
        }

        /// <summary>
        /// Stores Value together with DefaultValue. The matching Load assigns through the Value
        /// setter, which marks the value as loaded and resets BindingValue.
        /// </summary>
        public void Save(DPSerializerNode serializerNode)
        {
            serializerNode.SaveData(Name, Value, DefaultValue);
        }

        public void Load(DPSerializerNode serializerNode)
        {
            this.Value = (T)serializerNode.LoadData(Name, DefaultValue, typeof(T));
        }

        private bool IsGenericType()
        {
           Type type = typeof(T);
           // Arrays and every constructed generic type take the list paths in the constructor,
           // Load, Default, Submit, Cancel and CopyFrom.
           return type.IsArray || type.IsGenericType;
        }
    }

    /// <summary>
    /// Stores a list of T as a single ';'-separated string in the base string setting, and exposes
    /// typed lists parsed from BindingValue and Value.
    /// </summary>
    public class RegistryValueList<T> : RegistryValue<string>
    {
        List<T> _bindingValueList;
        List<T> _valueList;

        public RegistryValueList(DPRegister owner, string name, string defaultValue)
            : base(owner, name, defaultValue)
        {
            // Listening to its own notifications keeps the cached lists in step with the string
            // values.
            this.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(RegistryValueList_PropertyChanged);
        }

        void RegistryValueList_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "BindingValue")
            {
                // Clearing the cache makes the next BindingValueList read parse the new string.
                _bindingValueList = null;
                SendPropertyChanged("BindingValueList");
                SendPropertyChanged("BindingValueListString");
            }

            if (e.PropertyName == "Value")
            {
                _valueList = null;
                SendPropertyChanged("ValueList");
            }
        }

        public List<T> BindingValueList
        {
            get
            {
                if (_bindingValueList == null)
                {
                    // Parsed lazily and cached. Changing the returned list in place does not alter
                    // BindingValue; only assigning a list does.
                    _bindingValueList = ConvertStringToList(BindingValue);
                }
                return _bindingValueList;
            }
            set
            {
                BindingValue = ConvertListToString(value);
            }
        }

        public List<T> ValueList
        {
            get
            {
                if (_valueList == null)
                {
                    _valueList = ConvertStringToList(Value);
                }
                return _valueList;
            }
            set
            {
                Value = ConvertListToString(value);
            }
        }

        public string BindingValueListString
        {
            get
            {
                // Items are formatted in the current culture here, so 1.5 shows as 1,5 under a
                // culture that uses a decimal comma.
                return ConvertListToString(BindingValueList);
            }
            set
            {
                // Round trip for user input: under de-DE, "1,5;2" is parsed in the UI culture to
                // [1.5, 2] and stored as "1.5;2" in en-US form.
                List<T> tempList = ConvertCurrentCultureStringToList(value);
                string tempStr = ConvertListToDefaultCultureString(tempList);

                BindingValue = tempStr;

            }
        }
        private string ConvertListToDefaultCultureString(List<T> items)
        {
            string str = string.Empty;

            CultureInfo oldCultureInfo = Thread.CurrentThread.CurrentCulture;
            try
            {
                // Joins the items with ';' while the thread culture is en-US, so doubles are
                // written with '.' as the decimal point.
                Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
                if (items != null)
                {
                    foreach (T item in items)
                    {
                        if (string.IsNullOrEmpty(str))
                        {
                            str = item.ToString();
                        }
                        else
                        {
                            str = str + ";" + item.ToString();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.ThrowException(ex);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = oldCultureInfo;
            }

            return str;

        }
        private List<T> ConvertCurrentCultureStringToList(string str)
        {
            List<T> _list = new List<T>();

            if (string.IsNullOrEmpty(str))
            {
                return _list;
            }
            else
            {
                string[] ArrAxis = str.Split(new char[] { ';' });
                // A single ';' part is split on ',' only when the UI culture's currency decimal
                // separator is not ','. Under en-US "1,2,3" becomes three items, while under de-DE
                // "1,5" stays one number.
                if (ArrAxis.Count() == 1 && CultureInfo.CurrentUICulture.NumberFormat.CurrencyDecimalSeparator != ",")
                {
                    ArrAxis = str.Split(new char[] { ',' });
                }

                foreach (string s in ArrAxis)
                {
                    if (typeof(T) == typeof(double))
                    {
                        _list.Add((T)(object)DPApplication.UIToDouble(s)); // force to use current UI culture info
                    }
                    else
                    {
                        // Items other than doubles are trimmed and converted with the type's
                        // invariant-culture converter.
                        _list.Add((T)TypeDescriptor.GetConverter(typeof(T)).ConvertFromInvariantString(s.Trim()));
                    }
                }

                return _list;
            }
        }

        /// <summary>
        /// Uses the same ';' join as ConvertListToDefaultCultureString, but in the current thread
        /// culture.
        /// </summary>
        private string ConvertListToString(List<T> items)
        {
            string str = string.Empty;
            if (items != null)
            {
                foreach (T item in items)
                {
                    if (string.IsNullOrEmpty(str))
                    {
                        str = item.ToString();
                    }
                    else
                    {
                        str = str + ";" + item.ToString();
                    }
                }
            }
            return str;
        }
        private List<T> ConvertStringToList(string str)
        {
            List<T> _list = new List<T>();

            if (string.IsNullOrEmpty(str))
            {
                return _list;
            }
            else
            {
                string[] ArrAxis = str.Split(new char[] { ';' });
                // Falls back to splitting on ',' only when the single part is not a double in the
                // UI culture, so "a,b" gives two items.
                if (ArrAxis.Count() == 1 && !DPApplication.IsDoubleValue(str, CultureInfo.CurrentUICulture))
                {
                    ArrAxis = str.Split(new char[] { ',' });
                }

                foreach (string s in ArrAxis)
                {
                    // Items are converted untrimmed with the invariant converter, which matches
                    // the en-US text written by the BindingValueListString setter.
                    _list.Add((T)TypeDescriptor.GetConverter(typeof(T)).ConvertFromInvariantString(s));
                }

                return _list;
            }
        }
    }
}
