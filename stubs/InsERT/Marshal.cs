// Stand-in for Marshal.ReleaseComObject on Subiekt GT's Sfera (COM) objects. Mono's
// System.Runtime.InteropServices.Marshal.ReleaseComObject refuses any object that is not its own COM proxy,
// so the add-on's Marshal.ReleaseComObject calls bind to this global-namespace class (the global namespace is
// searched before the file's using directives): stand-in objects are released here, anything else is handed on.

/// <summary>
/// Zwalnia obiekty Sfery.
/// </summary>
public static class Marshal
{
    /// <summary>
    /// Obiekty zastępnika Sfery nie mają licznika odwołań COM (zwalnia je odśmiecacz): zwraca 0, jak
    /// licznik po ostatnim zwolnieniu. Inne obiekty przekazuje do System.Runtime.InteropServices.Marshal.
    /// </summary>
    public static int ReleaseComObject(object o)
    {
        if (o != null && o.GetType().Assembly == typeof(Marshal).Assembly)
        {
            return 0;
        }
        return System.Runtime.InteropServices.Marshal.ReleaseComObject(o);
    }
}
