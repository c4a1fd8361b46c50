/*
 * Lets the user pick one color image through the Windows Image Acquisition dialog, copies it into
 * memory through a temporary file, and, when both sizes are positive, stretches it to those sizes.
 * Returns null when the dialog gives back no items.
 */
using System;
using System.Drawing;
using WIALib;

namespace LegendWiaWrapper {
    public class WiaPhoto {
        public static Image RequestPhoto(int width, int height) {
            Image photo = null;
            WiaClass wiaManager = new WiaClass();
            object missingObj = System.Reflection.Missing.Value;
            ItemClass device = (ItemClass)wiaManager.Create(ref missingObj);
            var items = device.GetItemsFromUI(WiaFlag.SingleImage, WiaIntent.ImageTypeColor);
            if (items != null) {
                // If several items come back, each one replaces the previous photo, so only the
                // last one is returned.
                foreach (object item in items) {
                    var temp = System.IO.Path.GetTempFileName();
                    ItemClass itemClass = (ItemClass)System.Runtime.InteropServices.Marshal.CreateWrapperOfType(
                        item,
                        typeof(ItemClass)
                    );
                    itemClass.Transfer(temp, false);
                    // Loading from an in-memory copy of the bytes leaves the temporary file
                    // unlocked, so the Delete below can remove it.
                    photo = Image.FromStream(new System.IO.MemoryStream(System.IO.File.ReadAllBytes(temp)));
                    System.IO.File.Delete(temp);

                    //Resize image to size passed in
                    if (width > 0 && height > 0) {
                        Image resized = new Bitmap(width, height);
                        Graphics graph = Graphics.FromImage(resized);
                        graph.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
                        graph.DrawImage(photo, 0, 0, width, height);
                        graph.Dispose();
                        // The original is disposed because only the resized copy is returned.
                        photo.Dispose();
                        photo = resized;
                    }
                }
            } else {
                photo = null;
            }

            //Release
            items = null;
            device = null;
            wiaManager = null;
            // Forces a collection after the references above are dropped, so the COM wrappers can
            // be finalized.
            GC.Collect();
            return photo;
        }
    }
}
