using System;

namespace MeldeNo.Exceptions
{
    /// <summary>
    /// An error the user is shown: the server's own message, or a connection problem.
    /// </summary>
    public class TalmeTixException : Exception
    {
        public TalmeTixException(string message) : base(message)
        {
        }
    }
}
