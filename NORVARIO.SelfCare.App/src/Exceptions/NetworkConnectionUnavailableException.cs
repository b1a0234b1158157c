/*
 * Parameterless exception that is told apart only by its type and carries no message of its own.
 */
using System;

namespace NORVARIO.SelfCare.App.Exceptions
{
    public class NetworkConnectionUnavailableException: Exception
    {
        public NetworkConnectionUnavailableException()
        {
        }
    }
}
