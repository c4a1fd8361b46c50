/*
 * Tests RequestPhoto through the WIA stub, which returns whatever file WIA_PICTURE names; each
 * test sets or clears that variable first.
 */
using System;
using System.Drawing;
using System.IO;
using LegendWiaWrapper;
using Xunit;

public class WiaPhotoTests {
    /// <summary>
    /// Writes a 2x1 picture, black then white, to a temp file.
    /// </summary>
    static void ChoosePicture() {
        var file = Path.GetTempFileName();
        using (var picture = new Bitmap(2, 1)) {
            picture.SetPixel(0, 0, Color.Black);
            picture.SetPixel(1, 0, Color.White);
            picture.Save(file);
        }
        Environment.SetEnvironmentVariable("WIA_PICTURE", file);
    }

    [Fact]
    public void StretchesToTheSizeAskedWithHardEdges() {
        ChoosePicture();
        var photo = (Bitmap)WiaPhoto.RequestPhoto(8, 4);
        Assert.Equal(new Size(8, 4), photo.Size);
        // Each source pixel spans 4 of the 8 columns, so x=3 is the last black one and x=4 the
        // first white, with no blended colour between them.
        Assert.Equal(Color.Black.ToArgb(), photo.GetPixel(3, 2).ToArgb());
        Assert.Equal(Color.White.ToArgb(), photo.GetPixel(4, 2).ToArgb());
    }

    [Fact]
    public void KeepsItsOwnSizeAtZero() {
        ChoosePicture();
        var temps = Directory.GetFiles(Path.GetTempPath()).Length;
        Assert.Equal(new Size(2, 1), WiaPhoto.RequestPhoto(0, 0).Size);
        // An unchanged count shows RequestPhoto left no temp file behind.
        Assert.Equal(temps, Directory.GetFiles(Path.GetTempPath()).Length);
    }

    [Fact]
    public void ReturnsNullWhenTheUserCancels() {
        Environment.SetEnvironmentVariable("WIA_PICTURE", null);
        Assert.Null(WiaPhoto.RequestPhoto(8, 4));
    }
}
