// A stand-in for Windows' WIA library (COM) and its device (see the README); its items are COM objects.
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace WIALib {
    public enum WiaFlag { SingleImage }
    public enum WiaIntent { ImageTypeColor }

    [ComImport, Guid("6f1c2a8e-3d4b-4e5f-9a7c-1b2d3e4f5a6b")]
    public class WiaComObject { }

    public class ItemClass : WiaComObject {
        internal static object NewItem() {
            return Marshal.GetTypedObjectForIUnknown(Marshal.GetIUnknownForObject(new object()), typeof(ItemClass));
        }

        /// <summary>
        /// Shows no selection dialog, unlike WIA; it returns one item only when WIA_PICTURE is set,
        /// otherwise null.
        /// </summary>
        public object[] GetItemsFromUI(WiaFlag flags, WiaIntent intent) {
            return Environment.GetEnvironmentVariable("WIA_PICTURE") == null ? null : new[] { NewItem() };
        }

        public void Transfer(string filename, bool async) {
            File.Copy(Environment.GetEnvironmentVariable("WIA_PICTURE"), filename, true);
        }
    }

    public class WiaClass {
        public object Create(ref object device) {
            return ItemClass.NewItem();
        }
    }
}
