/*
 * Records the class and method names of the nearest stack frame that does not belong to this
 * class, the logger or System.Timers, so that log lines can name their caller. The search runs
 * once, in the constructor, and the results cannot change afterwards.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;

namespace RENVATEC
{
    /// <summary>
    /// Responsible for fetching the calling method details.
    /// </summary>
    internal class CalledFromMethod
    {
        /// <summary>
        /// Field initializers run before the constructor body, so this set is already filled when
        /// the stack walk uses it.
        /// </summary>
        private readonly HashSet<string> excludedNameSpaces = new HashSet<string>(new[] { "RENVATEC.CalledFromMethod", "RENVATEC.RENVATECLogger", "System.Timers" });

        public CalledFromMethod()
        {
            StackTrace mstkTrace = new StackTrace();
            StackFrame[] objStackFrame = mstkTrace.GetFrames();
            if (objStackFrame != null)
            {
                // Frames are visited from the innermost outward, and the first qualifying one
                // wins. If none qualifies, both names stay empty.
                foreach (StackFrame mstkFrame in objStackFrame)
                {
                    MethodBase methodBase = mstkFrame.GetMethod();
                    if (methodBase.ReflectedType != null && isValidNameSpaceForLogging(methodBase.ReflectedType.FullName))
                    {
                        className = methodBase.ReflectedType.FullName;
                        methodName = methodBase.Name;
                        break;
                    }
                }
            }
        }

        private readonly string className = "";

        /// <summary>
        /// Get Called For Class name
        /// </summary>
        public string ClassName
        {
            get { return className; }
        }

        private readonly string methodName = "";

        /// <summary>
        /// Gets method name of the calling method.
        /// </summary>
        public string MethodName
        {
            get { return methodName; }
        }

        private bool isValidNameSpaceForLogging(string currentNamespace)
        {
            bool bValid = true;
            foreach (var whitelistedNameSpace in excludedNameSpaces)
            {
                // Contains is a substring test, so any type whose full name includes an entry,
                // such as a type nested in RENVATECLogger, is skipped as well.
                if (currentNamespace.Contains(whitelistedNameSpace))
                {
                    bValid = false;
                    break;
                }
            }
            return bValid;
        }
    }
}
