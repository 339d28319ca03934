/*
 * Models a tree of registry keys. Each DPRegister node knows its owner, its own key, and lists of
 * child registers and IRegistryValue entries, and builds its full path by joining the owners' keys
 * with backslashes. Save, Load, Default, Submit and Cancel walk the tree depth first, handling
 * child registers before the node's own values and raising the matching event once the whole
 * subtree is done. The same tree can also be written to and read from a DPSerializerNode, and
 * CopyFrom and Clone move state between trees of the same shape. Sealed subclasses supply lazily
 * created single instances that serve as top-level roots under fixed keys.
 */
using System;
using System.Diagnostics;
using System.Security.Cryptography;
using System.Collections.Generic;
using Microsoft.Win32;
using System.ComponentModel;
using System.Linq;
using ICSharpCode.SharpZipLib.Zip;
using System.Windows; 

namespace Net.DalbeTor.SOLLETIX.Datapage.HelperLib
{
	/// <summary>
	/// Subclasses fill _values and _subRegisters; the base class only walks these lists and never
	/// adds or removes entries itself.
	/// </summary>
	public abstract class DPRegister : INotifyPropertyChanged, ISerializableObject
	{
        public string ObjectID { get; set; }   

		public delegate void ValuesPropertyChangedEventHandler(DPRegister sender, RegisterValuesPropertyChangedEventArgs e);
		
		private DPRegister _owner;
		private string _key;
		
		protected OptionSetTypes _optionSetType;		// Option Set Type
		protected string _optionSetName;				// Option Set Name.

		
		protected List<IRegistryValue> _values = new List<IRegistryValue>();
		protected List<DPRegister> _subRegisters = new List<DPRegister>();
		
		/// <summary>
		/// Leaves owner and key null. Clone relies on a public parameterless constructor to create
		/// its copy.
		/// </summary>
		public DPRegister()
		{}
		public DPRegister(DPRegister owner, string key) : this(owner, key, OptionSetTypes.None)
		{
		}
		/// <summary>
		/// Only a node keyed DefaultKey writes its registry key at construction; other nodes,
		/// including the roots, do not touch the registry here.
		/// </summary>
		public DPRegister(DPRegister owner, string key, OptionSetTypes osType)
		{
			_owner = owner;
			_key = key;
			_optionSetType = osType;
			
			// Create the default register node.
			if (_key == DefaultKey)
			{
				CreateKey();
			}
			
		}
		/// <summary>
		/// Calls DPReg.SetRegValue on FullKey with a null name and value, so the owner chain must
		/// already be set for the path to be right.
		/// </summary>
		public void CreateKey()
		{
		    DPReg.SetRegValue(FullKey, null, null);
		}
		/// <summary>
		/// Removes FullKey together with everything beneath it.
		/// </summary>
		public void DeleteKey()
		{
            DPReg.DeleteSubKeyTree(FullKey);
		}
		
		/// <summary>
		/// Creates a fresh instance of the runtime type through its public parameterless
		/// constructor, then copies state into it. The clone shares the source's owner because
		/// CopyFrom copies that field.
		/// </summary>
		public object Clone()
		{
			DPRegister refRegister = this.GetType().Assembly.CreateInstance(this.GetType().FullName) as DPRegister;
			refRegister.CopyFrom(this);
			return refRegister;
		}
		public DPRegister Owner
		{
			get
			{
				return _owner;
			}
			set
			{
				_owner = value;
			}
		}
		/// <summary>
		/// A changed key calls CreateKey for the new path; the entry under the old path is not
		/// touched here.
		/// </summary>
		public virtual string Key
		{
			get
			{
				return _key;
			}
			set
			{
				if (_key != value)
				{
					_key = value;
					CreateKey();
				}
			}
		}
		public OptionSetTypes OptionSetType
		{
			get
			{
				return _optionSetType;
			}
		}
		public string OptionSetName
		{
			get 
			{ 
				return _optionSetName; 
			}
			set 
			{ 
				_optionSetName = value; 
			}
		}
		
		public virtual List<IRegistryValue> Values
		{
			get
			{
				return _values;
			}
		}
		public virtual List<DPRegister> SubRegisters
		{
			get
			{
				return _subRegisters;
			}
		}
		
		/// <summary>
		/// Joins owner keys with backslashes. For example, a node keyed Default under the
		/// Calculations root yields Calculations\Default, and a node without an owner returns just
		/// its own key.
		/// </summary>
		public virtual string FullKey
		{
			get
			{
				if (_owner != null)
				{
					return _owner.FullKey + "\\" + this.Key;
				}
				else
				{
					return Key;
				}
			}
		}
		/// <summary>
		/// True as soon as any descendant register or any own value reports a change. Child
		/// registers are checked first, and a node with no children and no values reports false.
		/// </summary>
		public virtual bool IsValueChanged
		{
			get
			{
				foreach (DPRegister register in SubRegisters)
				{
					if (register.IsValueChanged) 
					{ 
						return true; 
					}
				}
				foreach (IRegistryValue value in Values)
				{
					if (value.IsValueChanged)
					{ 
						return true; 
					}
				}
				return false;
			}
		}
		
		#region Events
		public event EventHandler Saved;
		public event EventHandler Loaded;
		public event EventHandler Defaulted;
		public event EventHandler Submitted;
		public event EventHandler Canceled;
		public event EventHandler Copied;
		
		/// <summary>
		/// Deletes the whole subtree at FullKey before writing, so entries no longer in the lists
		/// do not survive. Children save before this node's values, and Saved fires last.
		/// </summary>
		public virtual void Save()
		{
            DPReg.DeleteSubKeyTree(FullKey);
            foreach (DPRegister refRegister in this._subRegisters)
			{
				refRegister.Save();
			}
			foreach (IRegistryValue value in this._values)
			{
				value.Save();
			}

			if (Saved != null)
			{
				Saved(this, new EventArgs());
			}
		}
		/// <summary>
		/// Uses the same traversal order as Save but deletes nothing; Loaded fires only after every
		/// descendant has loaded.
		/// </summary>
		public virtual void Load()
		{
			foreach (DPRegister refRegister in this._subRegisters)
			{
				refRegister.Load();
			}
			foreach (IRegistryValue value in this._values)
			{
				value.Load();
			}
			
			if (Loaded != null)
			{
				Loaded(this, new EventArgs());
			}
		}
		public virtual void Default()
		{
			foreach (DPRegister refRegister in this._subRegisters)
			{
				refRegister.Default();
			}
			foreach (IRegistryValue value in this._values)
			{
				value.Default();
			}

			if (Defaulted != null)
			{
				Defaulted(this, new EventArgs());
			}
		}
		/// <summary>
		/// Submit and Cancel follow the same child-first order and raise their events after the
		/// subtree is done.
		/// </summary>
		public virtual void Submit()
		{
			foreach (DPRegister refRegister in this._subRegisters)
			{
				refRegister.Submit();
			}
			foreach (IRegistryValue value in this._values)
			{
				value.Submit();
			}

			if (Submitted != null)
			{
				Submitted(this, new EventArgs());
			}
		}
		public virtual void Cancel()
		{
			foreach (DPRegister refRegister in this._subRegisters)
			{
				refRegister.Cancel();
			}
			foreach (IRegistryValue value in this._values)
			{
				value.Cancel();
			}

			if (Canceled != null)
			{
				Canceled(this, new EventArgs());
			}
		}
		/// <summary>
		/// Copies the identity fields, then matches children by Key and values by Name, copying
		/// only into entries this node already has. Unmatched entries on either side are left
		/// alone, so both trees need the same shape for a full copy. A null source or this node
		/// itself is ignored.
		/// </summary>
		public virtual void CopyFrom(DPRegister refRegister)
		{
			if (refRegister == null || object.ReferenceEquals(this, refRegister))
			{
				return;
			}
			
			this._owner = refRegister._owner;
			this._key = refRegister._key;
			this._optionSetType = refRegister._optionSetType;
			this._optionSetName = refRegister._optionSetName;

			foreach (DPRegister register in this._subRegisters)
			{
				DPRegister refReg = refRegister.SubRegisters.FirstOrDefault(p => p.Key == register.Key);
				if (refReg != null)
				{
					register.CopyFrom(refReg);
					// The child's own CopyFrom copied the source child's owner, which points into
					// the source tree, so the owner is reset to this node.
					register.Owner = this;
				}
			}
			
			foreach (IRegistryValue value in this._values)
			{
				IRegistryValue newVal = refRegister.Values.FirstOrDefault(p => p.Name == value.Name);
				if (newVal != null)
				{
					value.CopyFrom(newVal);
				}
			}

			if (Copied != null)
			{
				Copied(this, new EventArgs());
			}
		}

        /// <summary>
        /// Each child register is stored as an object reference under its Key, and the values write
        /// themselves into the same node.
        /// </summary>
        public virtual void Save(DPSerializerNode serializerNode)
        {
            foreach (DPRegister register in _subRegisters)
            {
                serializerNode.SaveObjectReference(register.Key, register);
            }
            foreach (IRegistryValue value in _values)
            {
                value.Save(serializerNode);
            }
        }

        /// <summary>
        /// Restores values before child registers, the reverse of the order Save uses.
        /// </summary>
        public virtual void Load(DPSerializerNode serializerNode)
        {
            foreach (IRegistryValue value in _values)
            {
                value.Load(serializerNode);
            }
            foreach (DPRegister register in _subRegisters)
            {
                serializerNode.LoadObjectReference(register.Key, register);
            }
            
        }

		#endregion
		
		#region INotifyPropertyChanged
		public event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// The handler is copied under the lock and invoked outside it. An unsubscribe between the
		/// check and the call therefore cannot null it, and handlers never run while the lock is
		/// held.
		/// </summary>
		public void SendPropertyChanged(string propertyName)
		{
			PropertyChangedEventHandler handler;
			lock (this)
			{
				handler = PropertyChanged;
			}
			if (handler != null)
			{
				handler(this, new PropertyChangedEventArgs(propertyName));			
			}
		}
		#endregion
		
		#region ValuesPropertyChanged
		public event ValuesPropertyChangedEventHandler ValuesPropertyChanged;
		public void SendValuesPropertyChanged(IRegistryValue value, string propertyName)
		{
			ValuesPropertyChangedEventHandler handler;
			lock (this)
			{
				handler = ValuesPropertyChanged;
			}
			if (handler != null)
			{
				handler(this, new RegisterValuesPropertyChangedEventArgs(value, propertyName));			
			}
		}
		#endregion
		
		/// <summary>
		/// A node whose key equals this value writes its registry key on construction.
		/// </summary>
		public static string DefaultKey
		{
			get
			{
				return "Default";
			}
		}
	}

	/// <summary>
	/// Top-level register for calculations. It has no owner, so FullKey is just RootKey, and
	/// because RootKey differs from DefaultKey the constructor writes nothing to the registry.
	/// </summary>
	public sealed class CalculationsRegisterRoot : DPRegister
	{
		public static string RootKey = "Calculations";
		private static CalculationsRegisterRoot _current = null;
		/// <summary>
		/// Creates the instance on first access and returns that same instance afterwards.
		/// </summary>
		public static CalculationsRegisterRoot Current
		{
			get
			{
				if (_current == null) _current = new CalculationsRegisterRoot();
				return _current;
			}
		}
		
		public CalculationsRegisterRoot() : base(null, RootKey)
		{}
	}
	/// <summary>
	/// Follows the same single-instance root pattern as the calculations root, under its own
	/// RootKey.
	/// </summary>
	public sealed class DPOptionsRegisterRoot : DPRegister
	{
		public static string RootKey = "DataPage+ Options";
		private static DPOptionsRegisterRoot _current = null;
		public static DPOptionsRegisterRoot Current
		{
			get
			{
				if (_current == null) _current = new DPOptionsRegisterRoot();
				return _current;
			}
		}
		
		public DPOptionsRegisterRoot() : base(null, RootKey)
		{}
	}
	public sealed class DMOptionsRegisterRoot : DPRegister
	{
		public static string RootKey = "DataMonitor+ Options";
		private static DMOptionsRegisterRoot _current = null;
		public static DMOptionsRegisterRoot Current
		{
			get
			{
				if (_current == null) _current = new DMOptionsRegisterRoot();
				return _current;
			}
		}
		
		public DMOptionsRegisterRoot() : base(null, RootKey)
		{}
	}
	public sealed class DGOptionsRegisterRoot : DPRegister
	{
		public static string RootKey = "DataGauge+ Options";
		private static DGOptionsRegisterRoot _current = null;
		public static DGOptionsRegisterRoot Current
		{
			get
			{
				if (_current == null) _current = new DGOptionsRegisterRoot();
				return _current;
			}
		}
		
		public DGOptionsRegisterRoot() : base(null, RootKey)
		{}
	}

	public sealed class TraceDefinitionRegisterRoot : DPRegister
	{
		public static string RootKey = "Trace Definitions";
		private static TraceDefinitionRegisterRoot _current = null;
		public static TraceDefinitionRegisterRoot Current
		{
			get
			{
				if (_current == null) _current = new TraceDefinitionRegisterRoot();
				return _current;
			}
		}
		
		public TraceDefinitionRegisterRoot() : base(null, RootKey)
		{}
	}
	/// <summary>
	/// The report and editor roots below repeat that pattern, each with its own key.
	/// </summary>
	public sealed class ChartReportRegisterRoot : DPRegister
	{
		public static string RootKey = "Chart Report";
		private static ChartReportRegisterRoot _current = null;
		public static ChartReportRegisterRoot Current
		{
			get
			{
				if (_current == null) _current = new ChartReportRegisterRoot();
				return _current;
			}
		}
		
		public ChartReportRegisterRoot() : base(null, RootKey)
		{}
	}
	public sealed class TextReportRegisterRoot : DPRegister
	{
		public static string RootKey = "Text Report";
		private static TextReportRegisterRoot _current = null;
		public static TextReportRegisterRoot Current
		{
			get
			{
				if (_current == null) _current = new TextReportRegisterRoot();
				return _current;
			}
		}
		
		public TextReportRegisterRoot() : base(null, RootKey)
		{}
	}
	public sealed class CadReportRegisterRoot : DPRegister
	{
		public static string RootKey = "CAD Report";
		private static CadReportRegisterRoot _current = null;
		public static CadReportRegisterRoot Current
		{
			get
			{
				if (_current == null) _current = new CadReportRegisterRoot();
				return _current;
			}
		}
		
		public CadReportRegisterRoot() : base(null, RootKey)
		{}
	}
	
	public sealed class EditorRegisterRoot : DPRegister
	{
		public static string RootKey = "Editor";
		private static EditorRegisterRoot _current = null;
		public static EditorRegisterRoot Current
		{
			get
			{
				if (_current == null) _current = new EditorRegisterRoot();
				return _current;
			}
		}
		
		public EditorRegisterRoot() : base(null, RootKey)
		{}
	}
}
