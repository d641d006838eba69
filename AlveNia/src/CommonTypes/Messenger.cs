/*
 * Static helpers that show modal message boxes titled with the application title, one helper per
 * kind of message; the two yes/no helpers return true only when the user picks Yes.
 */
using System.Windows.Forms;
using AlveNia.Main;

namespace AlveNia.CommonTypes
{
    class Messenger
    {
        public static void Error(string text)
        {
            MessageBox.Show(text, MainDescr.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void Notice(string text)
        {
            MessageBox.Show(text, MainDescr.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static void Warning(string warning)
        {
            MessageBox.Show(warning, MainDescr.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Asks yes or no with an information icon; Qustion below differs only in showing a
        /// question icon.
        /// </summary>
        public static bool Confirmation(string text)
        {
            DialogResult res = MessageBox.Show(text, MainDescr.ApplicationTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Information);
            return res == DialogResult.Yes;
        }

        public static bool Qustion(string text)
        {
            DialogResult res = MessageBox.Show(text, MainDescr.ApplicationTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            return res == DialogResult.Yes;
        }
    }
}
