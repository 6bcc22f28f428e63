/*
 * Defines an exception that carries only a message passed to Exception.
 */
using OfficeOpenXml;
using System;
using System.Collections.Concurrent;

namespace M4
{
    class ExpertAdvisorFormatException : Exception
    {
        public ExpertAdvisorFormatException(string message) : base(message) { }
    }
}
