/*
 * Exception type with an optional message; it adds no data to Exception.
 */
using System;

namespace EVMETEC.Clients.Common
{
    public class SoaException : Exception
    {
        public SoaException()
        {

        }

        public SoaException(string message) : base(message)
        {

        }
    }
}
