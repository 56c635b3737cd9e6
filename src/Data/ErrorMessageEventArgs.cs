/*
 * Event arguments that carry one error message string, set in the constructor and read-only from
 * outside.
 */
using System;

namespace Com.TalmeRex.Launcher.WinX.Data
{
    public class ErrorMessageEventArgs : EventArgs
    {
        public string ErrorMessage { get; private set; }

        public ErrorMessageEventArgs(string errorMessage)
        {
            ErrorMessage = errorMessage;
        }
    }
}
