using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace Net.DalbeTor.SOLLETIX.Datapage.HelperLib
{
    public class CodedHelper
    {
        /// <summary>
        /// Key used by the one-argument Encrypt and Decrypt. Its ASCII bytes become both the DES
        /// key and the IV, so it must encode to exactly 8 bytes or setting des.Key throws.
        /// </summary>
        private static string sKeyDefault = "CHANGEME";

        /// <summary>
        /// Maps each digit, and each hex letter A–F in either case, through the fixed table to an
        /// uppercase letter, and copies every other character unchanged. The output length always
        /// equals the input length, which the fixed offsets in Coded(DateTime) and GetDateTime
        /// depend on.
        /// </summary>
        private static string Coded(string str)
        {
            //0=S1=W2=Q3=X4=P5=X6=V7=H8=I9=Z

            //A=T B=Y C=G D=K E=L F=N
            string strCoded = "";

            char[] enArr = str.ToCharArray();

            // The checks run one after another on the same slot, but no replacement letter is
            // tested by a later check, so each character is mapped at most once.
            for (int i = 0, len = str.Length; i < len; i++)
            {
                if (enArr[i] == '0') enArr[i] = 'S';

                if (enArr[i] == '1') enArr[i] = 'W';

                if (enArr[i] == '2') enArr[i] = 'Q';

                if (enArr[i] == '3') enArr[i] = 'X';

                if (enArr[i] == '4') enArr[i] = 'P';

                if (enArr[i] == '5') enArr[i] = 'X';

                if (enArr[i] == '6') enArr[i] = 'V';

                if (enArr[i] == '7') enArr[i] = 'H';

                if (enArr[i] == '8') enArr[i] = 'I';

                if (enArr[i] == '9') enArr[i] = 'Z';


                if (enArr[i] == 'A' || enArr[i] == 'a') enArr[i] = 'T';

                if (enArr[i] == 'B' || enArr[i] == 'b') enArr[i] = 'Y';

                if (enArr[i] == 'C' || enArr[i] == 'c') enArr[i] = 'G';

                if (enArr[i] == 'D' || enArr[i] == 'd') enArr[i] = 'K';

                if (enArr[i] == 'E' || enArr[i] == 'e') enArr[i] = 'L';

                if (enArr[i] == 'F' || enArr[i] == 'f') enArr[i] = 'N';

                strCoded += enArr[i].ToString();
            }

            return strCoded;

        }

        /// <summary>
        /// Maps table letters back to digits and to uppercase A–F, one character at a time;
        /// lowercase and other characters pass through. GetDateTime and GetMacString feed it
        /// characters picked out of a coded string.
        /// </summary>
        private static string DecodedInter(string str)
        {
            string strCoded = "";

            char[] enArr = str.ToCharArray();

            for (int i = 0, len = str.Length; i < len; i++)
            {
                if (enArr[i] == 'S') enArr[i] = '0';

                if (enArr[i] == 'W') enArr[i] = '1';

                if (enArr[i] == 'Q') enArr[i] = '2';

                if (enArr[i] == 'X') enArr[i] = '3';

                if (enArr[i] == 'P') enArr[i] = '4';

                if (enArr[i] == 'X') enArr[i] = '5';

                if (enArr[i] == 'V') enArr[i] = '6';

                if (enArr[i] == 'H') enArr[i] = '7';

                if (enArr[i] == 'I') enArr[i] = '8';

                if (enArr[i] == 'Z') enArr[i] = '9';


                if (enArr[i] == 'T') enArr[i] = 'A';

                if (enArr[i] == 'Y') enArr[i] = 'B';

                if (enArr[i] == 'G') enArr[i] = 'C';

                if (enArr[i] == 'K') enArr[i] = 'D';

                if (enArr[i] == 'L') enArr[i] = 'E';

                if (enArr[i] == 'N') enArr[i] = 'F';

                strCoded += enArr[i].ToString();
            }

            return strCoded;
        }

        /// <summary>
        /// Shared generator for the filler digits in Coded(DateTime) and CodedOuter, created once
        /// for the class.
        /// </summary>
        private static Random ro = new Random();
        /// <summary>
        /// Produces a 56-character block of eight coded six-digit random runs, each followed by one
        /// coded date digit: four for the year, then two for the month, then two for the day.
        /// </summary>
        public static string Coded(DateTime dt)
        {
            int year = dt.Year;
            int month = dt.Month;
            int day = dt.Day;

            // Next's upper bound is exclusive, so every value has six digits and every coded run
            // is six characters long; a shorter run would shift every later date position.
            int rnd1 = ro.Next(100000, 999999);

            int rnd2 = ro.Next(200000, 999999);

            int rnd3 = ro.Next(200000, 999999);

            int rnd4 = ro.Next(200000, 999999);
            int rnd5 = ro.Next(200000, 999999);
            int rnd6 = ro.Next(200000, 999999);
            int rnd7 = ro.Next(200000, 999999);
            int rnd8 = ro.Next(200000, 999999);
            int rnd9 = ro.Next(200000, 999999);

            string strRnd1 = Coded(rnd1.ToString());
            string strRnd2 = Coded(rnd2.ToString());
            string strRnd3 = Coded(rnd3.ToString());
            string strRnd4 = Coded(rnd4.ToString());
            string strRnd5 = Coded(rnd5.ToString());
            string strRnd6 = Coded(rnd6.ToString());
            string strRnd7 = Coded(rnd7.ToString());
            string strRnd8 = Coded(rnd8.ToString());
            string strRnd9 = Coded(rnd9.ToString());

            string strDtYear = Coded(year.ToString());
            // Assumes a four-digit year; a year below 1000 gives fewer characters, and
            // Substring(3, 1) then throws ArgumentOutOfRangeException.
            string strDtYear1 = strDtYear.Substring(0, 1);
            string strDtYear2 = strDtYear.Substring(1, 1);
            string strDtYear3 = strDtYear.Substring(2, 1);
            string strDtYear4 = strDtYear.Substring(3, 1);

            string sMonth = month.ToString();
            // Zero-padding keeps the month at two characters (March becomes "03"), so both
            // Substring calls are valid and the layout stays fixed; the day below is padded the
            // same way.
            if (sMonth.Length == 1)
            {
                sMonth = "0" + sMonth;
            }
            string strMonth = Coded(sMonth);

            string strMonth1 = strMonth.Substring(0, 1);
            string strMonth2 = strMonth.Substring(1, 1);

            string sDay = day.ToString();
            if (sDay.Length == 1)
            {
                sDay = "0" + sDay;
            }
            string strDay = Coded(sDay);

            string strDay1 = strDay.Substring(0, 1);
            string strDay2 = strDay.Substring(1, 1);

            // Each piece before a date digit is six characters long, so the date digits land at
            // offsets 6 + 7k: the year at 6, 13, 20, 27, the month at 34, 41 and the day at 48,
            // 55, exactly where GetDateTime reads them.
            string retVal = strRnd1 + strDtYear1 + strRnd2 + strDtYear2 + strRnd3 + strDtYear3 + strRnd4 + strDtYear4 + strRnd5 + strMonth1 + strRnd6 + strMonth2 + strRnd7 + strDay1 + strRnd9 + strDay2;

            return retVal;
        }

        /// <summary>
        /// For each input character, appends a coded random six-digit run and then the coded
        /// character. The output is therefore 7 times the input length, the k-th character sits at
        /// index 6 + 7k, and an empty input gives an empty string.
        /// </summary>
        public static string CodedOuter(string str)
        {
            string retVal = string.Empty;

            for (int iCnt = 0; iCnt < str.Length;iCnt++)
            {
                retVal += Coded(ro.Next(200000, 999999).ToString()) + Coded(str.ToCharArray()[iCnt].ToString());
            }
            return retVal;
        }

        /// <summary>
        /// Expects at least two date blocks back to back: dtFrom is read from the block starting at
        /// 0 and dtTo from the block starting at 56.
        /// </summary>
        public static void Decoded(string str, out DateTime dtFrom, out DateTime dtTo)
        {
            GetDateTime(str, out dtFrom, false);
            GetDateTime(str, out dtTo, true);
        }

        /// <summary>
        /// Collects twelve characters at offsets 112, 118, … 178 (a stride of 6, past two date
        /// blocks) and decodes each one. The string must be at least 179 characters long, or
        /// indexing throws IndexOutOfRangeException.
        /// </summary>
        private static void GetMacString(string str, out string strMac)
        {
            strMac = string.Empty;
            for (int i = 0; i < 12;i++ )
            {
                strMac += DecodedInter(str.ToCharArray()[112 + i * 6].ToString());
            }
        }

        /// <summary>
        /// Rebuilds a date from eight single characters, using base offset 0, or 56 when isFrom is
        /// true. int.Parse throws FormatException if a pick decodes to a non-digit, and the
        /// DateTime constructor throws for an impossible month or day.
        /// </summary>
        private static void GetDateTime(string str, out DateTime dt, bool isFrom)
        {
            int tmpI = 0;
            if (isFrom) tmpI = 56;
            
            // The four picks are joined while still coded and then decoded together, e.g. into
            // "2024", before parsing.
            string mmYear = str.Substring(6 + tmpI, 1) + str.Substring(13 + tmpI, 1) + str.Substring(20 + tmpI, 1) + str.Substring(27 + tmpI, 1);
            int nYear = int.Parse(DecodedInter(mmYear));
            
            string mmMonth = str.Substring(34 + tmpI, 1) + str.Substring(41 + tmpI, 1);
            int nMonth = int.Parse(DecodedInter(mmMonth));
            
            string mmDay = str.Substring(48 + tmpI, 1) + str.Substring(55 + tmpI, 1);
            int nDay = int.Parse(DecodedInter(mmDay));

            dt = new DateTime(nYear, nMonth, nDay);
        }
        /// <summary>

        /// DES算法加密字符

        /// </summary>

        /// <param name="pToEncrypt">明文</param>

        /// <param name="sKey">密钥</param>

        /// <returns></returns>

        public static string Encrypt(string pToEncrypty)
        {
            return Encrypt(pToEncrypty, sKeyDefault);
        }

        /// <summary>
        /// Encrypts the UTF-8 bytes of the text with DES in the provider's default mode and
        /// padding. It returns Base64 with every '+' replaced by a space; Decrypt with the same key
        /// reverses both steps.
        /// </summary>
        public static string Encrypt(string pToEncrypt, string sKey)
        {

            using (DESCryptoServiceProvider des = new DESCryptoServiceProvider())
            {

                byte[] inputByteArray = Encoding.UTF8.GetBytes(pToEncrypt);

                des.Key = ASCIIEncoding.ASCII.GetBytes(sKey);

                des.IV = ASCIIEncoding.ASCII.GetBytes(sKey);

                MemoryStream ms = new MemoryStream();

                using (CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(), CryptoStreamMode.Write))
                {

                    cs.Write(inputByteArray, 0, inputByteArray.Length);

                    // Writes the padded final block; without this call the output would lack its
                    // last bytes.
                    cs.FlushFinalBlock();

                    cs.Close();

                }

                ms.Close();

                // MemoryStream.ToArray still returns the contents after the stream is closed.
                string strEncryVal = Convert.ToBase64String(ms.ToArray()).Replace("+", " "); ;

                return strEncryVal;

            }

        }

        /// <summary>
        /// Appends to strSrc a Base64 tag holding the count as five digits ("42" becomes "00042",
        /// which is eight Base64 characters). int.Parse throws on non-numeric input, and a value
        /// above 99999 gives more than five digits.
        /// </summary>
        public static string AdditionalMaxUserValue(string strSrc, string strMaxUserValue)
        {
            System.IO.MemoryStream mss = new System.IO.MemoryStream(Encoding.UTF8.GetBytes(int.Parse(strMaxUserValue).ToString("00000")));
            mss.Close();
            string strCoded = Convert.ToBase64String(mss.ToArray()).Replace("+", " ");
            return strSrc + strCoded;
        }

        public static string GetEncryStringFromCipher(string strEncryptVal)
        {
            // Treats exactly the first 160 characters as the encrypted part; shorter input throws
            // ArgumentOutOfRangeException.
            return strEncryptVal.Substring(0, 160);
        }

        /// <summary>
        /// Reads the tag written by AdditionalMaxUserValue from everything after character 160,
        /// putting '+' back in place of spaces before Base64 decoding.
        /// </summary>
        public static int GetMaxUserValueFromCipher(string strEncryptVal)
        {
            if (strEncryptVal.Length > 160)
            {
                string strDecoded = strEncryptVal.Substring(160).Replace(" ", "+");
                byte[] inputByteArray = Convert.FromBase64String(strDecoded);
                System.IO.MemoryStream ms = new System.IO.MemoryStream(inputByteArray);
                return int.Parse(System.Text.Encoding.UTF8.GetString(ms.ToArray()));                
            }
            else
            {
                // With no tag present, the count defaults to 10.
                return 10;
            }
        }

        /// <summary>

        /// DES算法解密字符

        /// </summary>

        /// <param name="pToDecrypt">密文</param>

        /// <param name="sKey">密钥</param>

        /// <returns></returns>

        public static string Decrypt(string pToDecrypt)
        {
            return Decrypt(pToDecrypt, sKeyDefault);
        }

        /// <summary>
        /// Reverses Encrypt: puts '+' back in place of spaces, Base64-decodes, then DES-decrypts
        /// with the ASCII key used as both key and IV.
        /// </summary>
        public static string Decrypt(string pToDecrypt, string sKey)
        {

            // Malformed Base64 throws FormatException here, outside the try block, so it reaches
            // the caller.
            byte[] inputByteArray = Convert.FromBase64String(pToDecrypt.Replace(" ", "+"));

            using (DESCryptoServiceProvider des = new DESCryptoServiceProvider())
            {

                des.Key = ASCIIEncoding.ASCII.GetBytes(sKey);

                des.IV = ASCIIEncoding.ASCII.GetBytes(sKey);

                MemoryStream ms = new MemoryStream();

                CryptoStream cs = new CryptoStream(ms, des.CreateDecryptor(), CryptoStreamMode.Write);

                cs.Write(inputByteArray, 0, inputByteArray.Length);

                // An exception from FlushFinalBlock or from the UTF-8 conversion yields an empty
                // string instead of reaching the caller.
                try
                {
                    cs.FlushFinalBlock();

                    
                    string strDecoded = Encoding.UTF8.GetString(ms.ToArray());
                    cs.Close();
                    return strDecoded;
                }
                catch (Exception er)
                {
                    return string.Empty;
                }
                finally
                {
                    ms.Close();
                }

            }

        }

        /// <summary>
        /// Splits on '-' and joins segments 2, 5, 4 and 1 in that order, so it needs at least six
        /// segments or indexing throws. With two-character segments, as in IP.MacAddress, the
        /// result has eight characters, the length DES needs.
        /// </summary>
        public static string GetSKey(string ipAddr)
        {
            string[] ipSeg = ipAddr.Split('-');
            return ipSeg[2] + ipSeg[5] + ipSeg[4] + ipSeg[1];
        }

        /// <summary>
        /// Creates or overwrites the file and writes the characters through BinaryWriter's default
        /// UTF-8 encoding: one byte per ASCII character, several bytes for other characters.
        /// </summary>
        public static void WriteBinaryFile(string str, string fileName)
        {
            FileStream fs = new FileStream(fileName, FileMode.Create);
            BinaryWriter binWriter = new BinaryWriter(fs);

            binWriter.Write(str.ToCharArray(), 0, str.Length);
            binWriter.Close();

            fs.Close();
        }

        /// <summary>
        /// Turns each byte into the char with the same code, so text written by WriteBinaryFile
        /// comes back unchanged only when all of its characters are ASCII.
        /// </summary>
        public static string ReadBinaryFile(string fileName)
        {
            FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read);
            BinaryReader bi = new BinaryReader(fs);

            byte[] buffByte = new byte[bi.BaseStream.Length];
            bi.BaseStream.Read(buffByte, 0, (int)bi.BaseStream.Length);

            bi.Close(); 
            
            fs.Close();

            string strNew = string.Empty;

            foreach (byte b in buffByte)
            {
                strNew += ((char)b).ToString();
            }

            return strNew;        
        }
    }
}
