/*
 * Exposes the program's images as Bitmap properties. Each access reads the manifest resource named
 * "KomunikacjaZEDI.Resources." plus the file name, so every call returns a new Bitmap.
 */
using System.Drawing;

namespace KomunikacjaZEDI.Properties
{
    /// <summary>
    /// Obrazy programu (puste obrazy zastępcze w katalogu Resources).
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap vista_projectmanagment_contract_24
        {
            get { return Obraz("vista_projectmanagment_contract_24.png"); }
        }

        internal static Bitmap realvista_development_database_24
        {
            get { return Obraz("realvista_development_database_24.png"); }
        }

        private static Bitmap Obraz(string vrpNazwa)
        {
            return new Bitmap(typeof(Resources).Assembly.GetManifestResourceStream("KomunikacjaZEDI.Resources." + vrpNazwa));
        }
    }
}
