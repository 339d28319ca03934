/*
 * Carries the user name, host name and CalledFrom value for a license check-in request, as a
 * serializable data contract made of plain get/set properties with no validation.
 */
namespace SPF.Server.Licensing {
	/// <summary>
	/// Only members marked DataMember are serialized, which here means the three public properties;
	/// their backing fields are not serialized on their own.
	/// </summary>
	[System.Runtime.Serialization.DataContract()]
	public class CheckinInputArgs {
		/// <summary>
		/// Hidden from debugger variable windows, so each value shows only once, under its
		/// property.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private string _UserName;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private string _HostName;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private string _CalledFrom;
		
		/// <summary>
		/// A new instance has every property null until callers assign them.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode()]
		public CheckinInputArgs() {
		}
		
		[System.Runtime.Serialization.DataMember()]
		public string UserName {
			[System.Diagnostics.DebuggerNonUserCode()]
			get {
				return this._UserName;
			}
			[System.Diagnostics.DebuggerNonUserCode()]
			set {
				this._UserName = value;
			}
		}
		
		[System.Runtime.Serialization.DataMember()]
		public string HostName {
			[System.Diagnostics.DebuggerNonUserCode()]
			get {
				return this._HostName;
			}
			[System.Diagnostics.DebuggerNonUserCode()]
			set {
				this._HostName = value;
			}
		}
		
		[System.Runtime.Serialization.DataMember()]
		public string CalledFrom {
			[System.Diagnostics.DebuggerNonUserCode()]
			get {
				return this._CalledFrom;
			}
			[System.Diagnostics.DebuggerNonUserCode()]
			set {
				this._CalledFrom = value;
			}
		}
	}
}
