/*
 * Wraps one SharpZipLib FastZip in a process-wide singleton that can zip a directory into an
 * archive and extract an archive into a directory. The private constructor and the static field
 * mean all callers share one FastZip instance.
 */
using ICSharpCode.SharpZipLib.Zip;

namespace Net.DalbeTor.SOLLETIX.Datapage.HelperLib
{
    public class DPZip
    {
        FastZip zip;
        private DPZip()
        {
            this.zip = new FastZip();
        }


       private static DPZip obj = new DPZip();
       public static DPZip Obj
        {
            get { return DPZip.obj; }
        }

       public void Zip(string zipFileName, string sourceDirectory, bool recurse)
        {
            this.zip.CreateZip(zipFileName, sourceDirectory, recurse, "");
        }

       public void UnZip(string zipFileName, string targetDirectory)
       {
           this.zip.ExtractZip(zipFileName, targetDirectory, "");
       }
    }
}
