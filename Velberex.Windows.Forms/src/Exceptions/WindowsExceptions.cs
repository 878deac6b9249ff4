/*
 * Installs a WindowsFormsExceptionHandler before base initialization runs, then returns true
 * without using the base result.
 */
using Velberex.Exceptions.Handlers;

using System.Windows.Forms;

namespace Velberex.Exceptions
{
    public class WindowsExceptions : Exceptions
    {
        public override bool Initialize()
        {
            Handler = new WindowsFormsExceptionHandler();
            base.Initialize();
            return true;
        }
    }
}
