/*
 * Looks up localized server strings from a shared table of ResourceManager objects keyed by
 * "assembly|resource". Create registers each resource set once under ThreadLock and probes a test
 * key. If that probe finds no manifest, it switches to the embedded resource whose name ends with
 * the requested name and sets the shared culture to "en". Every getter funnels into
 * SearchForString, which tries the registered managers in turn until one yields non-empty text.
 * The static CultureInfo field is read by every lookup, so any change to it affects all later
 * callers.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Threading;

namespace SPF.Server.Resources
{
	public class SPFResources
	{
		private static ResourceManager ResourceManager;
		private const string DEFAULT_RESOURCE = "SPFServerResources";
		private const string DISPLAY_RESOURCE = "SPFServerDisplayResources";

		/// <summary>
		/// Maps "assembly|resource" to its ResourceManager and is filled only by Create. Hashtable
		/// order is unspecified, so when several managers hold the same key, which one answers is
		/// not fixed.
		/// </summary>
		private static Hashtable ResourceManagers = new Hashtable();
		private static CultureInfo CultureInfo = CultureInfo.CurrentCulture;
		private static readonly object ThreadLock = RuntimeHelpers.GetObjectValue(new object());

		public static string get_GetDisplayAs(string pstrUID)
		{
			string result;
			try
			{
				result = SearchForString(pstrUID);
			}
			catch (MissingManifestResourceException ex)
			{
				ProjectData.SetProjectError(ex);
				result = "";
				ProjectData.ClearProjectError();
			}
			return result;
		}

		public static string get_GetDisplayAs(long plngID)
		{
			return get_GetDisplayAs(plngID, null);
		}

		public static string get_GetDisplayAs(long plngID, string[] pstrParams)
		{
			string result;
			try
			{
				result = GetStringWithParameters(plngID, pstrParams);
			}
			catch (MissingManifestResourceException ex)
			{
				ProjectData.SetProjectError(ex);
				result = "";
				ProjectData.ClearProjectError();
			}
			return result;
		}

		/// <summary>
		/// The numeric key is looked up as its decimal text, e.g. 1296 becomes "1296"; a missing
		/// resource file gives the fallback error text rather than an empty string.
		/// </summary>
		/// <summary>
		/// The message numbers; a number is looked up as its decimal text.
		/// </summary>
		public enum eResourceKeys
		{
		}

		public static string GetString(eResourceKeys peKey)
		{
			return get_GetString((long)peKey);
		}

		public static string get_GetString(long plngKey)
		{
			string result;
			try
			{
				result = SearchForString(Conversions.ToString(plngKey));
			}
			catch (MissingManifestResourceException ex)
			{
				ProjectData.SetProjectError(ex);
				result = GetMissingResourceError();
				ProjectData.ClearProjectError();
			}
			return result;
		}

		/// <summary>
		/// Fills $1, $2, ... with pstrParamArray[0], [1], ... and then deletes any of $1 to $9 left
		/// over. For example, "Copy $1 to $2" with {"a"} becomes "Copy a to ": $1 is replaced, the
		/// first loop stops once 2 exceeds the array length, and the second loop removes $2. Each
		/// used entry in the caller's array is overwritten with "".
		/// </summary>
		public static string GetStringWithParameters(long plngKey, string[] pstrParamArray)
		{
			string result = get_GetString(plngKey);

			int num = 1;
			int num2 = 0;

			if ((result != null) && (result.Length > 0))
			{
				string text = "";
				if (pstrParamArray != null)
				{
					while (Strings.InStr(result, "$", 0) != 0)
					{
						text = "$" + Conversions.ToString(num);
						if (num > pstrParamArray.Length)
						{
							break;
						}
						if (Strings.InStr(result, text, 0) != 0)
						{
							result = Strings.Replace(result, text, pstrParamArray[num2], 1, -1, 0);
							pstrParamArray[num2] = "";
						}
						num2++;
						num++;
					}
				}
				num = 1;
				text = "";
				while (Strings.InStr(result, "$", 0) != 0 && num != 10)
				{
					text = "$" + Conversions.ToString(num);
					if (Strings.InStr(result, text, 0) != 0)
					{
						result = Strings.Replace(result, text, "", 1, -1, 0);
					}
					num++;
				}
			}
			return result;
		}

		/// <summary>
		/// CompareString treats null as "", so a missing string returns "" here without dots.
		/// </summary>
		public static string GetStringWithElipses(int pintkey)
		{
			string otherString = "...";
			string @string = get_GetString(pintkey);
			if (Operators.CompareString(@string, "", false) != 0)
			{
				return Strings.Trim(@string) + otherString;
			}
			return "";
		}

		public static void Create(CultureInfo pobjClientCulture)
		{
			CultureInfo = pobjClientCulture;
			Create("SPFServerResources", "SPFServerModuleCore", 1296);

			Create("SPFServerDisplayResources", "SPFServerModuleCore",  99999);
		}

		public static void Create(string pstrResourceName, string pstrAssemblyName, int pintTestKey)
		{
			Assembly assembly = null;
			IEnumerator enumerator;
			ResourceManager current;
			string key;
			string[] array;
			string name = "";
			key = "";

			if (ResourceManagers != null)
			{
				key = pstrAssemblyName + "|" + pstrResourceName;
				object obj = ThreadLock;
				ObjectFlowControl.CheckForSyncLockOnValueType(obj);
				bool lockTaken = false;
				try
				{
					Monitor.Enter(obj, ref lockTaken);
					if (ResourceManagers[key] == null)
					{
						// Takes the first loaded assembly whose full name contains
						// pstrAssemblyName as a substring. The assembly must already be loaded.
						enumerator = AppDomain.CurrentDomain.GetAssemblies().GetEnumerator();
						Assembly assembly2;
						while (enumerator.MoveNext())
						{
							assembly2 = (Assembly)enumerator.Current;
							if (assembly2.FullName.Contains(pstrAssemblyName))
							{
								assembly = assembly2;
								break;
							}
						}
						enumerator = null;
						current = new ResourceManager(pstrResourceName, assembly);

						// Added before the probe so the catch below can remove it and register a
						// corrected manager under the same key.
						ResourceManagers.Add(key, current);
						string top;
						try
						{
							top = current.GetString(Conversions.ToString(pintTestKey), CultureInfo);
						}
						catch (MissingManifestResourceException ex)
						{
							ProjectData.SetProjectError(ex);
							ResourceManagers.Remove(key);
							CultureInfo = new CultureInfo("en");

							array = assembly.GetManifestResourceNames();
							enumerator = array.GetEnumerator();
							int num;
							while (enumerator.MoveNext())
							{
								name = Conversions.ToString(enumerator.Current);
								// Manifest names carry a namespace prefix, so
								// "X.SPFServerResources.resources" yields the base name
								// "X.SPFServerResources" once the suffix is cut.
								if (name.EndsWith(pstrResourceName + ".resources"))
								{
									num = name.LastIndexOf(".resources");
									name = name.Substring(0, num);
									break;
								}
								name = "";
							}
							if (Operators.CompareString(name, "", false) == 0)
							{
								// Reached when no manifest name ends with the resource name. The
								// key has already been removed, so a later Create tries again.
								throw new SPFException(1347L, "Exception raised $1", new string[] { "resources" });
							}
							current = new ResourceManager(name, assembly);

							ResourceManagers.Add(key, current);
							top = get_GetString(pintTestKey);
							ProjectData.ClearProjectError();
						}
					}
				}
				finally
				{
					if (lockTaken)
					{
						Monitor.Exit(obj);
					}
				}
			}
		}

		public static void Clear()
		{
			ResourceManager = null;
		}

		private static string GetMissingResourceError()
		{
			string result;
			try
			{
				ResourceManager resourceManager = new ResourceManager("SPFServerResources", Assembly.GetExecutingAssembly());
				result = resourceManager.GetString("500", CultureInfo);
			}
			catch (MissingManifestResourceException ex)
			{
				ProjectData.SetProjectError(ex);
				result = "No internal or external resource file can be found";
				ProjectData.ClearProjectError();
			}
			return result;
		}

		/// <summary>
		/// For each manager, reads the neutral-language text (e.g. "de" for "de-AT") and the text
		/// for the thread's UI culture. If they differ, the neutral text wins; otherwise the full
		/// shared culture is asked. Null and empty both move on to the next manager, and after the
		/// last one the final result, possibly null, is returned.
		/// </summary>
		private static string SearchForString(string pstrKey)
		{
			string result = null;
			foreach (DictionaryEntry dictionaryEntry in ResourceManagers)
			{
				ResourceManager resourceManager = (ResourceManager)dictionaryEntry.Value;

				string anotherString = "";
				try
				{
					if (CultureInfo == null)
					{
						CultureInfo = CultureInfo.CurrentCulture;
					}
					// "iv" is the invariant culture's two-letter name, from which no neutral
					// culture can be built. That case goes straight to the lookup below.
					if (Operators.CompareString(CultureInfo.TwoLetterISOLanguageName, "iv", false) != 0)
					{
						CultureInfo cultureInfo = new CultureInfo(CultureInfo.TwoLetterISOLanguageName);
						
						anotherString = resourceManager.GetString(pstrKey, cultureInfo);
						result = resourceManager.GetString(pstrKey);
					}
				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
					ProjectData.ClearProjectError();
				}
				if (result == null || Operators.CompareString(anotherString, result, false) == 0)
				{
					// This call is outside the try, so a MissingManifestResourceException here
					// reaches the caller. get_GetDisplayAs(string) turns it into an empty string.
					result = resourceManager.GetString(pstrKey, CultureInfo);
				}
				else
				{
					result = anotherString;
				}
				if (Operators.CompareString(result, "", false) != 0)
				{
					return result;
				}
			}
			return result;
		}

		/// <summary>
		/// Copies the display resource set for the shared culture into a new dictionary. With
		/// createIfNotExists and tryParents false, only a set already loaded by an earlier lookup
		/// is returned, so the result is empty until then.
		/// </summary>
		public static IDictionary<string,string> GetAllServerDisplayResources()
		{
			var returnDictionary = new Dictionary<string, string>();
			var keyVal = "SPFServerModuleCore|SPFServerDisplayResources";
			if (ResourceManagers.ContainsKey(keyVal))
			{
				var rm = (ResourceManager)ResourceManagers[keyVal];
				if (rm != null)
				{
					var resources = rm.GetResourceSet(CultureInfo, false, false);
					if (resources != null)
					{
						foreach (DictionaryEntry d in resources)
						{
							returnDictionary.Add(Conversions.ToString(d.Key), Conversions.ToString(d.Value));
						}
					}
				}
			}

			return returnDictionary;
		}
	}
}
