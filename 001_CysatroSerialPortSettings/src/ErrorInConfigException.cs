/*
 * Exception with a caller-given message, thrown when loading serial settings fails.
 */
using System;

namespace Cysatro.SerialPortSettings
{
    public class ErrorInConfigException : Exception
    {
        public ErrorInConfigException(string errorMessage): 
            base (errorMessage)
        {
        }
    }
}
