/*
 * Result of a license checkout: a success flag, a P2PEnabled flag, an error message and a
 * TimeTaken string. All are plain serializable properties with no logic behind them.
 */
namespace SPF.Server.Licensing {
	[System.Runtime.Serialization.DataContract()]
	public class CheckoutOutputClass {
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private bool _ReturnValue;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private bool _P2PEnabled;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private string _ErrorMsg;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private string _TimeTaken;
		
		[System.Diagnostics.DebuggerNonUserCode()]
		public CheckoutOutputClass() {
		}
		
		/// <summary>
		/// Both flags start false, so an instance that is never filled in reads ReturnValue false
		/// with P2PEnabled off.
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
		
		[System.Runtime.Serialization.DataMember()]
		public bool P2PEnabled {
			[System.Diagnostics.DebuggerNonUserCode()]
			get {
				return this._P2PEnabled;
			}
			[System.Diagnostics.DebuggerNonUserCode()]
			set {
				this._P2PEnabled = value;
			}
		}
		
		/// <summary>
		/// Stays null unless set, and nothing in this class ties it to ReturnValue.
		/// </summary>
		[System.Runtime.Serialization.DataMember()]
		public string ErrorMsg {
			[System.Diagnostics.DebuggerNonUserCode()]
			get {
				return this._ErrorMsg;
			}
			[System.Diagnostics.DebuggerNonUserCode()]
			set {
				this._ErrorMsg = value;
			}
		}
		
		/// <summary>
		/// Stored as text, so whoever fills it in decides its format.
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
