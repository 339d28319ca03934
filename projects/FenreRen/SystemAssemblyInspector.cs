using System;
using System.Collections.Generic;

namespace FenreRen
{
	// System assembly inspector class
	// ====================================
	[Serializable()]
	public class SystemAssemblyInspector : MarshalByRefObject
	{
		// Variables
		// ==========================
		private System.Reflection.Assembly prvAssmCustomMsg = null;
		private System.Collections.ArrayList prvCodeInstanceArray = new System.Collections.ArrayList();
		private List<string> prvErrorList = new List<string>();
		// Class variables
		// ==========================
		private string prvStaticFieldName = "";

		// Constructors
		// ==========================

		public SystemAssemblyInspector() : base()
		{
		}


		// Methods
		// ==========================
		// Error retrieval
		public string[] GetErrors()
		{
			// Returns a copy so the caller cannot change the stored errors; the list is never
			// cleared and grows across calls.
			return prvErrorList.ToArray();
		}

		// Get the UID (a constant string in a static class) 
		public string GetUID()
		{
			// Variables
			Type tstTypeInstance = null;
			Type[] aryTypes = null;
			System.Reflection.FieldInfo tstFieldInfo = null;
			string strUID = "";
			int idxIter = 0;
			string[] strStaticList = null;
			Exception exErr = null;

			// Check for empty static name path
			if (prvStaticFieldName == "")
				return("");

			// Seperate the static name into class and property portions
			strStaticList = prvStaticFieldName.Split('.');
			if (strStaticList == null)
			{
				prvErrorList.Add("GetUID (name resolution) : Invalid type name information");
				return("");
			}
			// Valid static name format is 'ClassName.PropertyName'
			if (strStaticList.Length != 2)
			{
				prvErrorList.Add("GetUID (name resolution) : Invalid type name information");
				return("");
			}

			// Retrieve type listing
			try
			{
				// GetTypes can throw when a dependency of the add-on cannot be loaded; the message
				// is recorded and an empty string returned.
				aryTypes = prvAssmCustomMsg.GetTypes();
			}
			catch (Exception e)
			{
				exErr = e;
				prvErrorList.Add("GetUID (get types) : " + exErr.Message);
				return("");
			}
			if (aryTypes == null)
			{
				prvErrorList.Add("GetUID (get types) : No type list exists");
				return("");
			}

			// Get the requested type info
			for (idxIter = 0; idxIter < aryTypes.Length; idxIter++)
			{
				// Compares the simple type name without its namespace, so the first type with that
				// name in the type list wins.
				if (aryTypes[idxIter].Name == strStaticList[0])
				{
					tstTypeInstance = aryTypes[idxIter];
					break;
				}
			}
			if (tstTypeInstance == null)
			{
				prvErrorList.Add("GetUID (find types) : No type exists");
				return("");
			}

			// Get handle to the field value
			try
			{
				// GetField with no binding flags finds only public fields.
				tstFieldInfo = tstTypeInstance.GetField(strStaticList[1]);
			}
			catch(Exception e)
			{
				exErr = e;
				prvErrorList.Add("GetUID (get field) : " + exErr.Message);
				return("");
			}
			if (tstFieldInfo == null)
			{
				prvErrorList.Add("GetUID (get field) : Field not found");
				return("");
			}

			// Retrieve the field value
			try
			{
				// Only compile-time constants have a raw constant value; a static readonly or
				// instance field throws here and is reported as an error.
				strUID = tstFieldInfo.GetRawConstantValue().ToString();
			}
			catch (Exception e)
			{
				exErr = e;
				prvErrorList.Add("GetUID (get value) : " + exErr.Message);
				return("");
			}

			// Return
			return(strUID);
		}

		// Initialize the inspector
		public bool Initialize(string custassmpath, string staticfieldname)
		{
			// Variables
			System.Reflection.Assembly tstAssmCustomMsg = null;
			Exception exErr = null;

			// Check for null custom assm path
			if (custassmpath == null)
				return(false);
			if (custassmpath.Trim() == "")
				return(false);

			// Use default method of loading the selected assembly
			tstAssmCustomMsg = null;
			if (System.IO.File.Exists(custassmpath))
			{
				try
				{
					tstAssmCustomMsg = System.Reflection.Assembly.LoadFrom(custassmpath);
				}
				catch (Exception e)
				{
					exErr = e;
					prvErrorList.Add("Initialize (" + custassmpath + ") : " + exErr.Message);
					return(false);
				}
			}
			// When the file does not exist this stores null without recording an error, and
			// Initialize still returns true.
			prvAssmCustomMsg = tstAssmCustomMsg;

			// Extract the static reference name
			prvStaticFieldName = staticfieldname.Trim();

			// Register the assembly resolve handler with the current application domain
			try
			{
				// The handler is added on every successful call and never removed, so repeated
				// calls stack duplicate handlers on the same domain.
				AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(CurrentDomain_AssemblyResolve);
			}
			catch (Exception e)
			{
				exErr = e;
				prvErrorList.Add("Initialize (assembly resolve) : " + exErr.Message);
				return(false);
			}

			// Return
			return(true);
		}

		// Domain assembly callback
		private System.Reflection.Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
		{
			if (prvAssmCustomMsg == null)
				return(null);
			// Matches when the requested name contains this library's full display name, so a
			// dependency asking for the already loaded add-on gets that instance instead of the
			// runtime failing to find it by path.
			if (args.Name.IndexOf(prvAssmCustomMsg.GetName().ToString()) > -1)
				return (prvAssmCustomMsg);
			else return(null);
		}
	}
}
