using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Text;

namespace Velberex
{
    public static class Utility
    {
        [DllImport("user32.dll")]
        private static extern IntPtr SetActiveWindow(IntPtr hWnd);

        public class SplitDurationData
        {
            public int[] Positions;
            public int[] Duration;
        }

        /// <summary>
        /// Get locations based on a specified stretch, spacing and the number of durations.
        /// </summary>
        /// <param name="stretch">The last position amount to starting from zero.</param>
        /// <param name="spacing">Spacing between durations.</param>
        /// <param name="count">The number of durations.</param>
        /// <returns>Positions and a duration based on the parameters.</returns>
        public static SplitDurationData SplitDuration(int stretch, int spacing, int count)
        {
            SplitDurationData retval = new()
            {
                Duration = new int[count],
                Positions = new int[count]
            };

            // The spacing sits only between items, so count items take count - 1 gaps.
            float dynamicCount = count - 1;
            // determine total duration minus spacing
            float total = stretch - (dynamicCount * spacing);
            // 333500 % 100000 = 33500
            int remainder = (int)total % count;
            float perItem = (int)total / count;
            float last = 0f;
            float amount = perItem;

            // Each pass stores the current amount, then picks the next one, so the first item
            // always gets the plain share and the extra units of the remainder go to the items
            // after it. For example, stretch 1000, spacing 10, count 3 gives total 980, perItem
            // 326 and remainder 2. Durations come out as 326, 327, 327 and positions as 0, 336,
            // 673.
            for (int index = 0; index <= dynamicCount; index++)
            {
                retval.Duration[index] = (int)amount;
                retval.Positions[index] = (int)last;

                last += amount + spacing;

                if (remainder > 0)
                {
                    amount = perItem + 1;
                    remainder--;
                }
                else
                {
                    amount = perItem;
                }
            }

            return retval;
        }
        /// <summary>
        /// Open a website via the default web browser
        /// </summary>
        /// <param name="website"></param>
        public static void GotoWebsite(string website)
        {
            ((UrlRef)website).OpenInBrowser();
        }
        /// <summary>
        /// Open default email client and populate the to address
        /// </summary>
        /// <param name="to">To address</param>
        public static void MailTo(string to)
        {
            GotoWebsite(Uri.UriSchemeMailto + ":" + to);
        }
        /// <summary>
        /// Open default email client, setup to address, subject and body
        /// </summary>
        /// <param name="to"></param>
        /// <param name="subject"></param>
        /// <param name="body"></param>
        public static void MailTo(string to, string subject, string body)
        {
            // cc, bcc and attachmentPath are passed as null, so they are left out of the URI.
            MailTo(to, null, null, subject, body, null);
        }

        /// <summary>
        /// Open default email client
        /// </summary>
        public static void MailTo(string to, string cc, string bcc, string subject, string body, string attachmentPath)
        {
            Process mailer = new();

            StringBuilder builder = new();
            builder.Append(Uri.UriSchemeMailto);
            builder.Append(':');
            // Every part is escaped with EscapeDataString, so '&', '?' and spaces inside values
            // cannot split or end the query. The single-argument overload passes the address
            // unescaped.
            builder.Append(Uri.EscapeDataString(to));

            // The '?' is added only when at least one optional field is set, so a bare address
            // gives "mailto:address".
            if (StringExtensions.Populated(cc) || StringExtensions.Populated(bcc) || StringExtensions.Populated(subject) || StringExtensions.Populated(body) || StringExtensions.Populated(attachmentPath))
            {
                builder.Append('?');

                List<string> items = new();

                if (StringExtensions.Populated(subject))
                {
                    items.Add("subject=" + Uri.EscapeDataString(subject));
                }

                if (StringExtensions.Populated(body))
                {
                    items.Add("body=" + Uri.EscapeDataString(body));
                }

                if (StringExtensions.Populated(cc))
                {
                    items.Add("CC=" + Uri.EscapeDataString(cc));
                }

                if (StringExtensions.Populated(bcc))
                {
                    items.Add("BCC=" + Uri.EscapeDataString(bcc));
                }

                if (StringExtensions.Populated(attachmentPath))
                {
                    items.Add("attachment=" + Uri.EscapeDataString(attachmentPath));
                }

                // Fields are joined in the order subject, body, CC, BCC, attachment. Empty or null
                // fields are left out.
                builder.Append(string.Join("&", items.ToArray()));
            }


            // UseShellExecute lets the shell hand the mailto URI to the registered default mail
            // handler. It is needed because a URI cannot be started as a program.
            mailer.StartInfo = new ProcessStartInfo(builder.ToString()) { UseShellExecute = true };
            mailer.Start();
        }
        public static string GetExecutablePath()
        {
            // This is null when the path of the running process cannot be determined.
            return System.Reflection.Assembly.GetEntryAssembly()?.Location;
        }
        /// <summary>
        /// A single instance can be limited compared to perhaps a Guid using CSV data
        /// or a database. In a downloader anything is possible but this uses file version
        /// information embedded in the application during compile time.
        /// The uniqueIdentifier is from the Company field passed down into LegalTrademarks within the assembly
        /// including the data below is admin level and if required remove and add privileges to app manifest for
        /// full trust
        /// </summary>
        /// <param name="uniqueIdentifier"></param>
        /// <returns>True if there is an instance of the executable running</returns>
        public static bool SingleInstanceViaTrademarksEntry(string uniqueIdentifier)
        {
            Process current = Process.GetCurrentProcess();
            foreach (Process process in Process.GetProcesses())
            {
                try
                {
                    // Process.Modules[0] is the main executable module. Reading it throws for
                    // processes this user cannot inspect, and the catch below skips those.
                    if (process.Id != current.Id && process.Modules.Count > 0)
                    {
                        if (process.Modules[0].FileVersionInfo.LegalTrademarks == uniqueIdentifier)
                        {
                            IntPtr handle = process.MainWindowHandle;
                            // A matching process with no main window is passed over, and the
                            // search goes on. True is returned only when there is a window to
                            // activate.
                            if (handle != IntPtr.Zero)
                            {
                                SetActiveWindow(handle);
                                return true;
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    // may cause failures since some modules might not allow themselves to
                    // be read (could be security descriptor such as Terminal Server Service);
                    // this code has no idea how to detect an exception without throwing
                }
            }
            return false;
        }
        /// <summary>
        /// Dispose of a resource then null it
        /// </summary>
        /// <typeparam name="T">A disposable object</typeparam>
        /// <param name="resource">Resource to dispose of</param>
        public static void DisposeAndNull<T>(ref T resource) where T : class, IDisposable
        {
            if (resource != null)
            {
                try
                {
                    // Any exception from Dispose is swallowed, and the reference is set to null
                    // either way.
                    resource?.Dispose();
                }
                catch
                {
                }
            }
            // This runs even when resource was already null, so the caller's variable is null once
            // the call returns.
            resource = null;
        }
        /// <summary>
        /// Called for nullable types that need to be swapped out
        /// </summary>
        /// <param name="obj1">First value to swap</param>
        /// <param name="obj2">Second value to swap</param>
        public static void Swap(ref object obj1, ref object obj2)
        {
            object temp = obj1;
            obj1 = obj2;
            obj2 = temp;
        }
        public static void Swap(ref int value1, ref int value2)
        {
            int temp = value1;
            value1 = value2;
            value2 = temp;
        }

        /// <summary>
        /// Prevent crash with code with risk of throwing an exception
        /// </summary>
        public static void ErrorCheck(Action code)
        {
            try
            {
                code();
            }
            catch (Exception exception)
            {
                // The exception is reported through Alert and not rethrown, so the caller keeps
                // running after a failure.
                exception.Alert(false);
            }
        }
        /// <summary>
        /// Determines if the current user is in the specified role
        /// </summary>
        /// <returns>True if the user is in the role, otherwise false</returns>
        public static bool IsUserInRole(WindowsBuiltInRole role)
        {
            bool retval = false;
            try
            {
                using WindowsIdentity identity = WindowsIdentity.GetCurrent();
                WindowsPrincipal principal = new(identity);

                // Any failure while reading the identity or checking the role makes the result
                // false.
                retval = principal.IsInRole(role);
            }
            catch (Exception)
            {
            }

            return retval;
        }

        /// <summary>
        /// Determines if the current user is a administrator or not
        /// </summary>
        public static bool IsUserAdministrator => IsUserInRole(WindowsBuiltInRole.Administrator);

    }
}
