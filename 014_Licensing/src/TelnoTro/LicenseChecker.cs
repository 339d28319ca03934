/*
 * Checks out a licensed feature through the Clm library and reports the result as a bool.
 * licenseCheck builds a local configuration stamped with the link time from
 * retrieveLinkerTimestamp and checks the feature out. When the checkout has an expiration date, it
 * compares a date parsed from the feature version against that same link time. Any exception
 * yields false.
 */
using Lgs.Licensing.Clm;
using System;
using System.IO;
using System.Reflection;

namespace TelnoTro
{
    public class LicenseChecker
    {

        /// <summary>
        /// Reads the first 2048 bytes of the calling assembly's file. It takes the PE header
        /// position stored at byte 60, then reads the linker timestamp, in seconds since 1970, 8
        /// bytes past that position.
        /// </summary>
        private static DateTime retrieveLinkerTimestamp()
        {
          
            string filePath = Assembly.GetCallingAssembly().Location;
            const int c_PeHeaderOffset = 60;
            const int c_LinkerTimestampOffset = 8;
            byte[] b = new byte[2048];
            Stream s = null;

            



            try
            {
                s = new FileStream(filePath, FileMode.Open, FileAccess.Read);
                s.Read(b, 0, 2048);
            }
            finally
            {
                if (s != null)
                {
                    s.Close();
                }
            }

            int i = BitConverter.ToInt32(b, c_PeHeaderOffset);
            int secondsSince1970 = BitConverter.ToInt32(b, i + c_LinkerTimestampOffset);
            DateTime dt = new DateTime(1970, 1, 1, 0, 0, 0);
            dt = dt.AddSeconds(secondsSince1970);
            // Only the whole-hour part of the local UTC offset is added, so a +5:30 offset shifts
            // the time by 5 hours.
            dt = dt.AddHours(TimeZone.CurrentTimeZone.GetUtcOffset(dt).Hours);
           
            return dt;
        }

        public bool licenseCheck(string featureName, string version, string productPrefix, string appVersion, string licenseServer)
        {


            try
            {
                ClmFactory factory = new ClmFactory();
                Conf localConf = new Conf();
                localConf.AppProduct = productPrefix; // product identifier
                localConf.AppVersion = appVersion;       // the application version
                localConf.AppBuildDate = retrieveLinkerTimestamp();


                localConf.VMPermittedOperations = ClmOperation.Operator;
                          // we'll use defaults for job info
                localConf.DefaultJob = new ConfJob();

                localConf.UrlFNOServices = licenseServer;


                factory.InitializeLocal(localConf, false);



                IClmHandle clmf = factory.Clm.CreateFeature(featureName, version);



                IClmHandle clmchoOut = null;

                // On success, clmchoOut holds the checkout handle used for the property queries
                // below. A false result returns false without any date check.
                bool ok = factory.Clm.Checkout(null, clmf, 2, null, ClmCheckoutDup.ClmCoAllowDup, ref clmchoOut);



                if (ok)
                {


                    string expireDate = factory.Clm.QueryProperty(clmchoOut, "CLM_EXPIRATION_DATE");

                    // An empty expiration date is accepted with no date comparison.
                    if (expireDate == string.Empty)
                    {
                        return true;
                    }
                    else
                    {
                        string compDate = factory.Clm.QueryProperty(clmchoOut, "CLM_FEATUREVERSION");

                        // Characters 0–3 are read as the year, 5–6 as the month and 7–8 as the
                        // day. A string that is too short or not numeric there throws, and the
                        // catch returns false.
                        DateTime expDate = new DateTime(Int32.Parse(compDate.Substring(0, 4)), Int32.Parse(compDate.Substring(5, 2)), Int32.Parse(compDate.Substring(7, 2)));

                        if (expDate >= retrieveLinkerTimestamp())
                            return true;
                        else
                            return false;
                    }
                }
                else
                {
                    return false;
                }

            }

            catch (Exception)
            {
                return false;
            }
        

        }
    }
}
