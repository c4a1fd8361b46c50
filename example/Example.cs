/*
 * Command-line demo that requests a photo sized args[0] by args[1], saves it as PNG at args[2], or
 * reports a cancel.
 */
using System;
using System.Drawing.Imaging;
using LegendWiaWrapper;

public class Example {
    public static void Main(string[] args) {
        var photo = WiaPhoto.RequestPhoto(int.Parse(args[0]), int.Parse(args[1]));
        if (photo == null) {
            Console.WriteLine("The user cancelled.");
            return;
        }
        photo.Save(args[2], ImageFormat.Png);
        Console.WriteLine("Saved {0}: {1}x{2}", args[2], photo.Width, photo.Height);
    }
}
