/*
 * Static helpers wrap MessageBox.Show to show modal Yes/No questions and OK-only notices, each
 * with a fixed icon. The overloads without a title use a set caption. Warning and Exclamation both
 * show the Exclamation icon and share the same default caption. Exception turns an exception into
 * text and shows it through Error.
 */
using System;
using System.Windows.Forms;
// ReSharper disable StringLiteralTypo

namespace Velberex
{
    public static class Alerts
    {
        /// <summary>
        /// Returns true only when the user picks Yes; any other dialog result gives false.
        /// </summary>
        public static bool Question(string title, string question)
        {
            DialogResult userInput = MessageBox.Show(question, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            return userInput == DialogResult.Yes;
        }
        /// <summary>
        /// Same as Question, but the second button, No, is the default, so pressing Enter declines.
        /// </summary>
        public static bool QuestionSafe(string title, string question)
        {
            DialogResult userInput = MessageBox.Show(question, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

            return userInput == DialogResult.Yes;
        }



        public static void Exclamation(string title, string text)
        {
            MessageBox.Show(text, title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }
        /// <summary>
        /// This title-less overload shows the same caption and icon as Warning(string).
        /// </summary>
        public static void Exclamation(string text)
        {
            MessageBox.Show(text, "A Problem has Occurred", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }



        public static void Warning(string title, string text)
        {
            MessageBox.Show(text, title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }
        public static void Warning(string text)
        {
            MessageBox.Show(text, "A Problem has Occurred", MessageBoxButtons.OK, MessageBoxIcon.Exclamation); 
        }



        public static void Information(string title, string text)
        {
            MessageBox.Show(text, title, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        public static void Information(string text)
        {
            MessageBox.Show(text, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }



        public static void Error(string title, string text)
        {
            MessageBox.Show(text, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        public static void Error(string text)
        {
            MessageBox.Show(text, "An Error has Occurred", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }



        /// <summary>
        /// When showFullDetail is true, ex.ToString() adds the exception type, stack trace and
        /// inner exceptions. Otherwise only Message appears below the "Error Details" heading,
        /// under the default error caption.
        /// </summary>
        public static void Exception(Exception ex, bool showFullDetail = false)
        {
            Error("Error Details:\r\n\r\n" + (showFullDetail ? ex.ToString() : ex.Message));
        }



        /// <summary>
        /// Shows a fixed notice through Information(title, text).
        /// </summary>
        public static void NotImplemented()
        {
            Information("Not Implemented", "This feature is not currently implemented. It will be implemented at a later date.");
        }
    }
}
