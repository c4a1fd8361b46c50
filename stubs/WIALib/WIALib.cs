// A stand-in for Windows' WIA scripting library (COM) and its camera or scanner, which can't be had
// here. Its one device holds the picture file that WIA_PICTURE names; where that is unset, the user cancels.
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace WIALib {
    public enum WiaFlag { SingleImage }
    public enum WiaIntent { ImageTypeColor }

    // WiaPhoto wraps items with Marshal.CreateWrapperOfType, which takes only COM objects.
    [ComImport, Guid("6f1c2a8e-3d4b-4e5f-9a7c-1b2d3e4f5a6b")]
    public class WiaComObject { }

    public class ItemClass : WiaComObject {
        internal static object NewItem() {
            return Marshal.GetTypedObjectForIUnknown(Marshal.GetIUnknownForObject(new object()), typeof(ItemClass));
        }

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
