/*
 * Request data for a license checkout: user name, host name, a FromTool flag and a CalledFrom
 * value, exposed as DataMember properties of a serializable data contract with no validation.
 */
namespace SPF.Server.Licensing {
	[System.Runtime.Serialization.DataContract()]
	public class CheckoutInputArgs {
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private string _UserName;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private string _HostName;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private bool _FromTool;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private string _CalledFrom;
		
		/// <summary>
		/// A new instance has null strings and FromTool set to false until callers assign them.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode()]
		public CheckoutInputArgs() {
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
		
		/// <summary>
		/// A bool, so it reads false when never set and is serialized as false rather than being
		/// left out.
		/// </summary>
		[System.Runtime.Serialization.DataMember()]
		public bool FromTool {
			[System.Diagnostics.DebuggerNonUserCode()]
			get {
				return this._FromTool;
			}
			[System.Diagnostics.DebuggerNonUserCode()]
			set {
				this._FromTool = value;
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
