/*
 * Defines an application exception that carries a numeric code, a parameter list and its own
 * source and stack-trace text. Public constructors look the message up by number in SPFResources
 * and substitute parameters when they are given. Protected constructors let subclasses such as
 * LoadException pass the message, source and trace directly. Every constructor ends in the private
 * one, which stores the number, wraps the parameters and, when no source is given, walks the
 * current thread's stack to pick the first caller outside the exception types. StackTrace returns
 * only that stored one-line text, not the runtime trace.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Security.Permissions;
using System.Reflection;
using System.Windows.Forms;
using SPF.Client.Resources;
using SPF.Utilities;
using System.Xml;
using Microsoft.VisualBasic.CompilerServices;

namespace SPF.Client
{
    public class SPFException : System.ApplicationException
    {
        private SPFException.SPFParameters mobjParameters;
        private int mintNumber;
        /// <summary>
        /// Stays null unless the stack walk finds a frame or a caller passes a trace in.
        /// </summary>
        private string mstrStackTrace;
        private string mstrSource;
        public SPFException(int pintNumber) : this(pintNumber, SPFResources.GetString(pintNumber), null, null, "", null)
        {

        }

        /// <summary>
        /// The parameter array is used twice: once to format the message text and once to build the
        /// stored Parameters collection.
        /// </summary>
        public SPFException(int pintNumber, string[] pstrParameters) : this(pintNumber, ConvertMsgPlaceHolders(pintNumber, SPFResources.GetString(pintNumber), ref pstrParameters), pstrParameters, null, "", null)
        {

        }

        public SPFException(int pintNumber, ref System.Exception pobjInnerException) : this(pintNumber, SPFResources.GetString(pintNumber), null, pobjInnerException, "", null)
        {

        }

        public SPFException(int pintNumber, string[] pstrParameters, ref System.Exception pobjInnerException) : this(pintNumber, ConvertMsgPlaceHolders(pintNumber, SPFResources.GetString(pintNumber), ref pstrParameters), pstrParameters, pobjInnerException, "", null)
        {

        }

        protected SPFException(string pstrString, int pintNumber, string[] pstrParameters, string pstrSource) : this(pintNumber, pstrString, pstrParameters, null, pstrSource, null)
        {

        }

        protected SPFException(string pstrString, int pintNumber, string[] pstrParameters, string pstrSource, ref System.Exception pobjInnerException) : this(pintNumber, pstrString, pstrParameters, pobjInnerException, pstrSource, null)
        {

        }

        protected SPFException(string pstrString, int pintNumber, string[] pstrParameters, string pstrSource, string pstrStackTrace, ref System.Exception pobjInnerException) : this(pintNumber, pstrString, pstrParameters, pobjInnerException, pstrSource, pstrStackTrace)
        {

        }

        /// <summary>
        /// The source walk runs before the trace check, so a non-null trace passed in replaces the
        /// line the walk wrote. A null trace keeps the walked line, or leaves nothing when a source
        /// was supplied.
        /// </summary>
        private SPFException(int pintNumber, string pstrString, string[] pstrParameters, System.Exception pobjInnerException, string pstrSource, string pstrStackTrace) : base(pstrString, pobjInnerException)
        {
            mintNumber = pintNumber;
            mobjParameters = new SPFParameters(pstrParameters);
            if (string.IsNullOrEmpty(pstrSource))
                base.Source = SetSourceAndStackTrace(new System.Diagnostics.StackTrace(System.Threading.Thread.CurrentThread, true));
            else
            {
                base.Source = pstrSource;
            }
            if (pstrStackTrace != null)
                mstrStackTrace = pstrStackTrace;
        }

        public int Number
        {
            get
            {
                return mintNumber;
            }
        }

        public SPFParameters Parameters
        {
            get
            {
                return mobjParameters;
            }
        }

        public override string StackTrace
        {
            get
            {
                return mstrStackTrace;
            }
        }

        /// <summary>
        /// If formatting with the parameters yields null or empty text, the unformatted resource
        /// message is returned instead.
        /// </summary>
        private static string ConvertMsgPlaceHolders(int pintNumber, string pstrString, ref string[] pstrParameters)
        {
            string stringWithParameters = pstrString;
            stringWithParameters = SPFResources.GetStringWithParameters(pintNumber, pstrParameters);
            
            if (string.IsNullOrEmpty(stringWithParameters))
                stringWithParameters = pstrString;
            
            return stringWithParameters;
        }

        private string SetSource(Assembly pobjAssembly)
        {
            return pobjAssembly.GetName().Name;
        }

        /// <summary>
        /// Frame 0 is the innermost frame, this exception's own constructor. A frame is skipped
        /// when its reflected type's direct base is SPFException or ApplicationException. For a
        /// LoadException made in CreateException, that skips SPFException's constructors (base
        /// ApplicationException) and LoadException's constructor and CreateException (base
        /// SPFException). The caller of CreateException is therefore chosen. Only the direct base
        /// is compared, so a class two levels below SPFException is not skipped. When every frame
        /// is skipped, null is returned and Source ends up null.
        /// </summary>
        private string SetSourceAndStackTrace(StackTrace pobjStackTrace)
        {
            int intIndex;
            checked
            {
                int intLastFrame = pobjStackTrace.FrameCount - 1;
                for (intIndex = 0; intIndex <= intLastFrame; intIndex++)
                {
                    StackFrame objFrame = pobjStackTrace.GetFrame(intIndex);
                    if (!objFrame.GetMethod().ReflectedType.BaseType.Equals(typeof(SPFException)))
                        if (!objFrame.GetMethod().ReflectedType.BaseType.Equals(typeof(ApplicationException)))
                        {
                            mstrStackTrace = "  at " + objFrame.GetMethod().ReflectedType.FullName + "." + objFrame.GetMethod().Name + "() in " + objFrame.GetFileName() + ":line " + Conversions.ToString(objFrame.GetFileLineNumber());
                            return objFrame.GetMethod().ReflectedType.FullName;
                        }
                }
                return null;
            }
        }

        /// <summary>
        /// Wraps an ArrayList of SPFParameter and forwards every ICollection member to it.
        /// </summary>
        public class SPFParameters : ICollection
        {
            private ArrayList mcolParameters;

            protected internal SPFParameters() => mcolParameters = new System.Collections.ArrayList();

            /// <summary>
            /// Reads the v attribute of each direct Parameter child. Unlike the string-array
            /// constructor it keeps blank values, but when LoadException passes these values on as
            /// an array, that constructor drops them.
            /// </summary>
            protected internal SPFParameters(ref XmlNode pnodParameters)
            {
                mcolParameters = new System.Collections.ArrayList();
                IEnumerator objIterator;
                XmlNodeList colParameters;
                XmlElement nodParameter;
                if ((pnodParameters != null))
                {
                    colParameters = pnodParameters.SelectNodes("Parameter");
                    objIterator = colParameters.GetEnumerator();
                    while (objIterator.MoveNext())
                    {
                        nodParameter = (XmlElement)objIterator.Current;
                        mcolParameters.Add(new SPFParameter(XmlUtilities.GetXMLAttribute(nodParameter, "v", "")));
                    }
                }
            }

            protected internal SPFParameters(string[] pstrParameters)
            {
                mcolParameters = new System.Collections.ArrayList();
                IEnumerator objIterator;
                if ((pstrParameters != null))
                {
                    objIterator = pstrParameters.GetEnumerator();
                    while (objIterator.MoveNext())
                    {
                        // Null and whitespace-only entries are dropped, and kept entries keep
                        // their untrimmed text. For example, {"a", " ", null, "b"} gives two
                        // parameters, "a" and "b".
                        if ((objIterator.Current != null) && (string.Compare(Conversions.ToString(objIterator.Current).Trim(), "", false) != 0))
                            mcolParameters.Add(new SPFParameter(Conversions.ToString(objIterator.Current)));
                    }
                }
            }

            public void CopyTo(Array array, int index)
            {
                mcolParameters.CopyTo(array, index);
            }

            public int Count
            {
                get
                {
                    return mcolParameters.Count;
                }
            }

            public IEnumerator GetEnumerator()
            {
                return mcolParameters.GetEnumerator();
            }

            public bool IsSynchronized
            {
                get
                {
                    return mcolParameters.IsSynchronized;
                }
            }

            public object SyncRoot
            {
                get
                {
                    return mcolParameters.SyncRoot;
                }
            }

            public void Add(SPFParameter pobjParameter)
            {
                mcolParameters.Add(pobjParameter);
            }

            public void Add(string pstrInfo)
            {
                this.Add(new SPFParameter(pstrInfo));
            }

            /// <summary>
            /// This hides object.ToString with an array result. An empty collection gives null, not
            /// an empty array. The array grows by one slot per item through CopyArray, so three
            /// items give lengths 1, 2 and then 3.
            /// </summary>
            public string[] ToString()
            {
                int intIndex;
                string[] strParameters = null;
                intIndex = 0;
                IEnumerator objParameter;
                if ((mcolParameters != null))
                {
                    objParameter = mcolParameters.GetEnumerator();
                    while (objParameter.MoveNext())
                    {
                        if ((intIndex == 0))
                            strParameters = new string[1];
                        else
                        {
                            strParameters = (string[])Utils.CopyArray(strParameters, new string[(strParameters.GetUpperBound(0) + 1 + 1)]);
                        }
                        strParameters[intIndex] = ((SPFParameter)objParameter.Current).Info;
                        intIndex = checked(intIndex + 1);
                    }
                }
                return strParameters;
            }

            public SPFParameter this[int index]
            {
                get
                {
                    // An index outside 0 to Count minus 1 makes the ArrayList throw
                    // ArgumentOutOfRangeException.
                    return (SPFParameter)mcolParameters[index];
                }
            }
        }

        public class SPFParameter
        {
            private string mstrInfo;

            /// <summary>
            /// The internal-or-protected constructor means outside code cannot create parameters.
            /// Instead it adds text through SPFParameters.Add(string).
            /// </summary>
            protected internal SPFParameter(string pstrInfo) => mstrInfo = pstrInfo;

            public string Info
            {
                get
                {
                    return mstrInfo;
                }
            }
        }
    }
}
