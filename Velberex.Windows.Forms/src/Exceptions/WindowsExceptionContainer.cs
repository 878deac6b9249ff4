/*
 * Builds an exception record for a Windows app. The parameterless constructor fills
 * AdditionalInformation from the additional data of the framework singleton's exception service.
 * FromException walks an exception and its InnerException chain, adding one item per level,
 * outermost first.
 */
using Velberex.Exceptions.Information;

using System;

namespace Velberex.Exceptions
{
    public class WindowsExceptionContainer : ExceptionContainer
    {
        public WindowsApplicationInformation ApplicationInformation { get; } = new WindowsApplicationInformation();
        public WindowsSystemExceptionInformation SystemInformation { get; } = new WindowsSystemExceptionInformation();
        public WindowsEnvironmentExceptionInformation EnvironmentInformation { get; } = new WindowsEnvironmentExceptionInformation();

        public WindowsExceptionContainer()
        {
            AdditionalInformation = new(Windows.Forms.WindowsFramework.Instance.Exceptions.AdditionalData);
        }

        public static WindowsExceptionContainer FromException(Exception exception)
        {
            WindowsExceptionContainer res = new();

            // A null argument leaves the list empty. For example, an exception A wrapping B yields
            // two items: A, then B.
            Exception? ex = exception;
            while (ex is not null)
            {
                res.Exceptions.Add(ExceptionItem.FromException(ex));
                ex = ex.InnerException;
            }
            return res;
        }
    }
}
