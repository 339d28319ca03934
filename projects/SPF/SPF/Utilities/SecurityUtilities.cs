/*
 * Hashes and checks passwords for both .NET and COM callers, with the COM-visible instance methods
 * and the explicit interface members all delegating to the static VerifyPassword and
 * CreateHashFromPassword. Hashing is deterministic, so verification rehashes the supplied password
 * and compares the two strings.
 */
using System.Runtime.InteropServices;
using System;
using System.Data;
using System.Security;
using System.Security.Cryptography;
using System.Text;
using Microsoft.VisualBasic.CompilerServices;

namespace SPF.Utilities
{
	[ComSourceInterfaces(typeof(ISecurityUtilities))]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("a58cb680-4380-4c5e-bec4-7ea5493650cc")]
	[ComVisible(true)]
	public class SecurityUtilities : ISecurityUtilities
	{
		/// <summary>
		/// Number of characters of the password's own Base64 MD5 digest used as salt; that digest
		/// is always 24 characters, so the Substring below never runs short.
		/// </summary>
		const int SALT_SIZE = 5;

        [ComVisible(true)]
        public bool COMVerifyPassword(string pstrCorrectPasswordHash, string pstrSuppliedPassword)
		{
			return VerifyPassword(pstrCorrectPasswordHash, pstrSuppliedPassword);
		}

        bool ISecurityUtilities.VerifyPassword(string pstrCorrectPasswordHash, string pstrSuppliedPassword)
		{
			return COMVerifyPassword(pstrCorrectPasswordHash, pstrSuppliedPassword);
		}

        [ComVisible(true)]
        public string COMCreateHashFromPassword(string pstrOriginalPassword)
		{
			return CreateHashFromPassword(pstrOriginalPassword);
		}

        string ISecurityUtilities.CreateHashFromPassword(string pstrOriginalPassword)
		{
			return COMCreateHashFromPassword(pstrOriginalPassword);
		}

        [ComVisible(false)]
        public static bool VerifyPassword(string pstrCorrectPasswordHash, string pstrSuppliedPassword)
        {
			string strTmpPassword = pstrSuppliedPassword;
			string strTmpHashPassword = pstrCorrectPasswordHash;
			bool blnReturnValue = false;

			// Appending an empty string turns null into empty, so a null or empty password hashes
			// to empty and matches only a null or empty stored hash.
			strTmpPassword = strTmpPassword + "";
			strTmpHashPassword = strTmpHashPassword + "";

			blnReturnValue = strTmpHashPassword.Equals(CreateHashFromPassword(strTmpPassword));
			if (blnReturnValue == true)
				return true;

			else {
				string strTmpPasswordHash = CreateHashFromPassword(strTmpPassword);
				return (strTmpHashPassword.Equals(strTmpPasswordHash));
			}
		}

        [ComVisible(false)]
        public static string CreateHashFromPassword(string pstrOriginalPassword)
        {
			if ((pstrOriginalPassword ?? "") == "") {
				return "";
			}

			HashAlgorithm sha = new MD5CryptoServiceProvider();
			string strSalt = string.Empty;
			string strPasswordWithSalt = string.Empty;
			string strHash = string.Empty;
			byte[] buffer2;
			byte[] hash;

			// The salt comes from the password itself, as the first five characters of its Base64
			// MD5 digest. The stored hash is the Base64 MD5 of the UTF-8 bytes of the password
			// followed by that salt.
			strSalt = ConvertToHashedString(pstrOriginalPassword).Substring(0, SALT_SIZE);
			buffer2 = Encoding.UTF8.GetBytes( pstrOriginalPassword + strSalt);
			hash = sha.ComputeHash(buffer2);
			strHash = Convert.ToBase64String(hash);

			return strHash;

		}

        [ComVisible(false)]
        private static string ConvertToHashedString(string pstrOriginal)
        {
  			HashAlgorithm md5 = new MD5CryptoServiceProvider();
			byte[] buffer2 = Encoding.UTF8.GetBytes(pstrOriginal);
			var abyteHash = md5.ComputeHash(buffer2);
			return Convert.ToBase64String(abyteHash);
		}
	}
}
