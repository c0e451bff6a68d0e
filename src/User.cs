/*
 * Holds one record of values in eight private fields, each read and written through a matching
 * property with no checks, conversion or side effects; nothing here computes anything, so callers
 * supply and interpret every value.
 */
using System.Windows;
using System.Windows.Forms;

namespace Beton
{
    public class User
    {
        /// <summary>
        /// The only string field, so it stays null until Rad is set.
        /// </summary>
        private string rad;

        // počet vrstiev výstuže
        private double pocet;

        // priemer jednej vrstvy
        private double priemer;

        /// <summary>
        /// Doubles start at 0 and store any value given, including negatives or NaN, unchanged.
        /// </summary>
        private double vzdialenosť;
       private double kruh_poradie;
        private double kruh_priemer;

        private double kruh_y;

        private double kruh_z;

        // perex rada
        public string Rad
        {
            // Setters assign directly, so each property and its field always hold the same value.
            set { rad = value; }
            get { return rad; }
        }

        // Perex Počet
        public double Počet
        {
            set { pocet = value; }
            get { return pocet; }
        }



        // Perex Priemer
        public double Priemer
        {
            set { priemer = value; }
            get { return priemer; }
        }

        // Perex Vzdialenosť
        public double Vzdialenosť
        {
            set { vzdialenosť = value; }
            get { return vzdialenosť; }
        }


        // Perex KruhPoradie
        public double KruhPoradie
        {
            set { kruh_poradie = value; }
            get { return kruh_poradie; }
        }


        // Perex KruhPriemer
        public double KruhPriemer
        {
            set { kruh_priemer = value; }
            get { return kruh_priemer; }
        }

        // Perex KruhY
        public double KruhY
        {
            set { kruh_y = value; }
            get { return kruh_y; }
        }

       // Perex KruhZ
        public double KruhZ
        {
            set { kruh_z = value; }
            // Reading before any set returns 0.
            get { return kruh_z; }
        }
    }
}
