/*
 * An argument exception that can carry the name of the offending type parameter. The standard
 * constructors pass straight through to ArgumentException, and the protected one rebuilds the
 * exception from serialized data.
 */
using System;
using System.Runtime.Serialization;

namespace EVMETEC.Common.Exceptions
{
    [Serializable]
    public class InvalidTypeParameterException : ArgumentException
    {
        /// <summary>
        /// Set only by the (message, typeParameter) constructor or by callers afterwards; otherwise
        /// it is null.
        /// </summary>
        public string TypeParameter { get; set; }

        public InvalidTypeParameterException()
        {
        }

        public InvalidTypeParameterException(string message)
            : base(message)
        {
        }

        public InvalidTypeParameterException(string message, string typeParameter)
            : base(message)
        {
            TypeParameter = typeParameter;
        }

        public InvalidTypeParameterException(string message, Exception inner)
            : base(message, inner)
        {

        }
        protected InvalidTypeParameterException(
          SerializationInfo info,
          StreamingContext context)
            : base(info, context) { }
    }

}
