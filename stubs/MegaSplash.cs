// Stand-in for MegaSplash, the splash-screen plug-in: there is no splash screen, so hiding it is
// written as a line.
using System;

public static class MegaSplash
{
    public static void HideSplash()
    {
        Console.WriteLine("splash hidden");
    }
}
