// Stand-in for the Plugin.Toast package: a toast is a line `Toast: <message>` on the phone
// stand-in's screen, which is standard output.
using System;

namespace Plugin.Toast
{
    public class CrossToastPopUp
    {
        public static CrossToastPopUp Current { get; } = new CrossToastPopUp();

        public void ShowToastSuccess(string message) => Console.WriteLine($"Toast: {message}");

        public void ShowToastError(string message) => Console.WriteLine($"Toast: {message}");
    }
}
