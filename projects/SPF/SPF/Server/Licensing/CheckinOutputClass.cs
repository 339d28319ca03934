/*
 * Returns the outcome of a license check-in, a success flag and a TimeTaken value, both serialized
 * through their DataMember properties.
 */
namespace SPF.Server.Licensing {
	[System.Runtime.Serialization.DataContract()]
	public class CheckinOutputClass {
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private bool _ReturnValue;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private string _TimeTaken;
		
		[System.Diagnostics.DebuggerNonUserCode()]
		public CheckinOutputClass() {
		}
		
		/// <summary>
		/// False until it is set, since a bool field starts as false.
		/// </summary>
		[System.Runtime.Serialization.DataMember()]
		public bool ReturnValue {
			[System.Diagnostics.DebuggerNonUserCode()]
			get {
				return this._ReturnValue;
			}
			[System.Diagnostics.DebuggerNonUserCode()]
			set {
				this._ReturnValue = value;
			}
		}
		
		/// <summary>
		/// Kept as a string; this class imposes no format on it.
		/// </summary>
		[System.Runtime.Serialization.DataMember()]
		public string TimeTaken {
			[System.Diagnostics.DebuggerNonUserCode()]
			get {
				return this._TimeTaken;
			}
			[System.Diagnostics.DebuggerNonUserCode()]
			set {
				this._TimeTaken = value;
			}
		}
	}
}
