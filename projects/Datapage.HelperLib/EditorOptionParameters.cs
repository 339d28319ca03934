/*
 * Four boolean editor options, each a RegistryValue created with false and registered in the
 * inherited Values collection by Initialize. Current lazily builds one shared instance under
 * EditorRegisterRoot.Current and DefaultKey. The other constructor places the same four values
 * under a given owner and key instead.
 */
namespace Net.DalbeTor.SOLLETIX.Datapage.HelperLib
{
	using Microsoft.Win32;

	public class EditorOptionParameters : DPRegister
	{
		#region Private Constructor

		private EditorOptionParameters()
			: base(EditorRegisterRoot.Current, DefaultKey)
		{
			Initialize();
		}

		/// <summary>
		/// Not used by Current; it nests the same value set under another DPRegister.
		/// </summary>
		private EditorOptionParameters(DPRegister owner, string key)
			: base( owner, key)
		{
			Initialize();
		}

		#endregion

		#region Private Methods

		private void Initialize()
		{
			Values.Add(_regDisableWarning = new RegistryValue<bool>(this, "DisableWarning", false));
			Values.Add(_regDisplayNominals = new RegistryValue<bool>(this, "DisplayNominals", false));
			Values.Add(_regDisplayTolerances = new RegistryValue<bool>(this, "DisplayTolerances", false));
			Values.Add(_regDisplayControlLimits = new RegistryValue<bool>(this, "DisplayControlLimits", false));
		}

		#endregion

		#region Private Data Members

		private RegistryValue<bool> _regDisableWarning;
		private RegistryValue<bool> _regDisplayNominals;
		private RegistryValue<bool> _regDisplayTolerances;
		private RegistryValue<bool> _regDisplayControlLimits;
		private static EditorOptionParameters _current;

		#endregion

		#region Public Properties

		public RegistryValue<bool> RegDisableWarning
		{
			get { return _regDisableWarning; }
		}

		public RegistryValue<bool> RegDisplayNominals
		{
			get { return _regDisplayNominals; }
		}

		public RegistryValue<bool> RegDisplayTolerances
		{
			get { return _regDisplayTolerances; }
		}

		public RegistryValue<bool> RegDisplayControlLimits
		{
			get { return _regDisplayControlLimits; }
		}

		public static EditorOptionParameters Current
		{
			get
			{
				// The first read creates the instance; later reads return that same object.
				if (_current == null)
				{
					_current = new EditorOptionParameters();
				}
				return _current;
			}
		}

		#endregion
	}
}
