/*
 * Throws an ApplicationException carrying the message and a caller-supplied line number when a
 * condition is false. LineNumber reads the caller's line from the stack.
 */
using System;

namespace DormeVan.SystemFrameworks
{
    public static class ApplicationAssert
    {
        public static int LineNumber
        {
            // Frame 1 is the method that reads this property. GetFileLineNumber gives 0 when no
            // debug symbols are available.
            get { return new System.Diagnostics.StackFrame(1, true).GetFileLineNumber(); }
        }

        public static void CheckCondition(bool condition, string message, int lineNumber)
        {
            if (!condition)
                throw new ApplicationException(message + " (line " + lineNumber + ")");
        }
    }
}
