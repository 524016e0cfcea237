/*
 * Splits a code from the first argument into three fields, takes directories from the second
 * argument's path and the executable's location, and passes them to a native routine that builds a
 * derived file.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace MSZ000DD
{
    class Program
    {
        [DllImport("MSZDLL.dll", CallingConvention = CallingConvention.StdCall)]
        static extern Int32 BuildNewMSZ(Int32 handle, String mszFile, String projectDir, String dataDir, String firma, String gewerk, String landNorm, String targetFile);

        static void Main(string[] args)
        {
            if (args.Length < 2)
            {
                return;
            }

            String mszName = args[1];
	        String projectDir = Path.GetDirectoryName(args[1]);
	        String dataDir = Path.GetDirectoryName(typeof(Program).Assembly.Location);
	        // args[0] needs at least six characters or Substring throws; "ABC12X" gives firma
	        // "ABC", landNorm "12", gewerk "X".
	        String firma = args[0].Substring(0, 3);  //aus Parameter setzen
	        String gewerk = args[0].Substring(5, 1); //aus Parameter setzen
	        String landNorm = args[0].Substring(3, 2); //aus Parameter setzen
            // For example, "p.msz" with gewerk "X" becomes "p.msz.partsX".
            String targetMszName = mszName + ".parts" + gewerk;

            // The native return value is discarded.
            BuildNewMSZ(0, mszName, projectDir, dataDir, firma, gewerk, landNorm, targetMszName);
        }
    }
}
