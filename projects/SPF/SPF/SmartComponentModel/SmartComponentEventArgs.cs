/*
 * Event argument classes, each holding the value passed to its constructor and exposing it through
 * a read-only property.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;

namespace SPF.SmartComponentModel
{
	public class ExceptionEventArgs : EventArgs
	{
		private Exception mobjException;

		public ExceptionEventArgs(Exception pobjException)
		{
			this.mobjException = pobjException;
		}

		public Exception Exception
		{
			get
			{
				return this.mobjException;
			}
		}
	}

	public class SmartComponentsEventArgs : EventArgs
	{
		private ISmartComponentCollection mobjSmartComponents;

		/// <summary>
		/// Only the reference is stored, so handlers see any later changes to the collection.
		/// </summary>
		public SmartComponentsEventArgs(ISmartComponentCollection pobjSmartComponents)
		{
			this.mobjSmartComponents = pobjSmartComponents;
		}

		public ISmartComponentCollection SmartComponents
		{
			get
			{
				return this.mobjSmartComponents;
			}
		}
	}

	public class SmartComponentEventArgs : EventArgs
	{
		private ISmartComponent mobjSmartComponent;

		public SmartComponentEventArgs(ISmartComponent pobjSmartComponent)
		{
			this.mobjSmartComponent = pobjSmartComponent;
		}

		public ISmartComponent SmartComponent
		{
			get
			{
				return this.mobjSmartComponent;
			}
		}
	}

	public class SmartAttributeEventArgs : EventArgs
	{
		private ISmartAttribute mobjSmartAttribute;

		public SmartAttributeEventArgs(ISmartAttribute pobjSmartAttribute)
		{
			this.mobjSmartAttribute = pobjSmartAttribute;
		}

		public ISmartAttribute SmartAttribute
		{
			get
			{
				return this.mobjSmartAttribute;
			}
		}
	}

	public class SmartComponentsRequiredEventArgs : SmartComponentsEventArgs
	{
		private ICollection mobjCollection;

		/// <summary>
		/// Passes null to the base, so the inherited SmartComponents is always null here and the
		/// data lives in Collection instead.
		/// </summary>
		public SmartComponentsRequiredEventArgs(ICollection pobjCollection) : base(null)
		{
			this.mobjCollection = pobjCollection;
		}

		public ICollection Collection
		{
			get
			{
				return this.mobjCollection;
			}
		}
	}
}
