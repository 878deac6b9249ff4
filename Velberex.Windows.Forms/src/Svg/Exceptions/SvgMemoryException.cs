/*
 * Defines an exception type for the Svg namespace that holds only a message and an optional inner
 * exception, adding no fields of its own.
 */
using System;
using System.Runtime.Serialization;

namespace Svg.Exceptions
{
    [Serializable]
    public class SvgMemoryException : Exception
    {
        public SvgMemoryException()
        { }

        public SvgMemoryException(string message)
            : base(message)
        { }

        public SvgMemoryException(string message, Exception inner)
            : base(message, inner)
        { }

        /// <summary>
        /// Serialization constructor that rebuilds an instance, passing all data to Exception.
        /// </summary>
        protected SvgMemoryException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }
    }
}
