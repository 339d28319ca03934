using System;
using System.Windows;

namespace Net.DalbeTor.SOLLETIX.Datapage.HelperLib
{
    /// <summary>
    /// Class for defining definition of a Getposition Delegate type
    /// </summary>
    /// 

    public delegate Point GetPositionDelegate(IInputElement element);
}
