using System;


namespace Net.DalbeTor.SOLLETIX.Datapage.HelperLib
{


    /// <summary>
    /// Carries no data and may be applied only to methods. Its presence is all it conveys. It is
    /// sealed, so a check by exact type covers every use.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class ReportExceptionAttribute : Attribute  { }



    /// <summary>
    /// Obfuscate the control flow of a method.
    /// </summary>
    [AttributeUsage(
         AttributeTargets.Class | AttributeTargets.Struct |
         AttributeTargets.Constructor | AttributeTargets.Method)]
    public sealed class ObfuscateControlFlowAttribute : Attribute {
    }

    /// <summary>
    /// Do not obfuscate the control flow of a method.
    /// </summary>
    [AttributeUsage(
         AttributeTargets.Class | AttributeTargets.Struct |
         AttributeTargets.Constructor | AttributeTargets.Method)]
    public sealed class DoNotObfuscateControlFlowAttribute : Attribute {
    }
    /// <summary>
    /// Encode string constants.
    /// </summary>
    [AttributeUsage(
         AttributeTargets.Class | AttributeTargets.Struct |
         AttributeTargets.Constructor | AttributeTargets.Method)]
    public sealed class EncodeStringsAttribute : Attribute {
    }
}
