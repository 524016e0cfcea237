namespace Talrovel.VDI_Blatt6.Properties {

    /// <summary>
    /// The images of the assembly: more.png (the drop-down button of the property editor).
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources {

        internal Resources() {
        }

        internal static global::System.Drawing.Bitmap more {
            get {
                using (global::System.IO.Stream s = typeof(Resources).Assembly.GetManifestResourceStream("Talrovel.VDI_Blatt6.Properties.more.png")) {
                    using (global::System.Drawing.Bitmap b = new global::System.Drawing.Bitmap(s)) {
                        return new global::System.Drawing.Bitmap(b);
                    }
                }
            }
        }
    }
}
