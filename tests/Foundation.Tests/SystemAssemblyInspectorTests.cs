/*
 * Compiles a small assembly at run time with CSharpCodeProvider and uses it to exercise
 * SystemAssemblyInspector. The inspector reads a static string from a type and field name in an
 * assembly file. Initialize takes the path and the name. GetUID then does the lookup; on failure
 * it returns an empty string and records a single error whose prefix names the stage that failed.
 */
using System;
using System.CodeDom.Compiler;
using System.IO;
using System.Linq;
using FenreRen;
using Microsoft.CSharp;
using Xunit;

namespace Foundation.Tests
{
    public class SystemAssemblyInspectorTests
    {
        private static string CompileMessageAssembly()
        {
            // The GUID in the file name gives each call its own assembly file, so the two tests
            // never write the same path.
            var path = Path.Combine(Path.GetTempPath(), "CustomMessages_" + Guid.NewGuid().ToString("N") + ".dll");
            var results = new CSharpCodeProvider().CompileAssemblyFromSource(
                new CompilerParameters { OutputAssembly = path, GenerateExecutable = false },
                "namespace Custom.Messages { public static class MessageInfo { public const string UID = \"7f3c2a10-cell-42\"; public static readonly string Built = \"x\"; }" +
                " public class PartMeasuredMessage { public string SerialNumber; } }");
            // The compiler output is joined into the assertion message, so a failed build shows
            // its reasons.
            Assert.False(results.Errors.HasErrors, string.Join("; ", results.Output.Cast<string>()));
            return path;
        }

        [Fact]
        public void ReadsTheUidOfACustomMessageAssembly()
        {
            var inspector = new SystemAssemblyInspector();
            // The name is accepted and resolved even with spaces around it.
            Assert.True(inspector.Initialize(CompileMessageAssembly(), " MessageInfo.UID "));
            Assert.Equal("7f3c2a10-cell-42", inspector.GetUID());
            Assert.Empty(inspector.GetErrors());
        }

        [Fact]
        public void ReportsBadNamesAndMissingAssemblies()
        {
            var path = CompileMessageAssembly();
            // A blank path is refused by Initialize itself, unlike a path that merely does not
            // exist.
            Assert.False(new SystemAssemblyInspector().Initialize(" ", "MessageInfo.UID"));

            foreach (var (name, error) in new[] {
                ("UID", "GetUID (name resolution) : Invalid type name information"),
                ("NoSuchType.UID", "GetUID (find types) : No type exists"),
                ("MessageInfo.Missing", "GetUID (get field) : Field not found"),
                ("MessageInfo.Built", "GetUID (get value) : ") })
            {
                var inspector = new SystemAssemblyInspector();
                // Initialize accepts each of these names; every lookup failure shows only later,
                // in GetUID.
                Assert.True(inspector.Initialize(path, name));
                Assert.Equal("", inspector.GetUID());
                Assert.StartsWith(error, Assert.Single(inspector.GetErrors()));
            }

            // A path that does not exist is accepted; the failure shows when the types are read.
            var missing = new SystemAssemblyInspector();
            Assert.True(missing.Initialize(path + ".gone", "MessageInfo.UID"));
            Assert.Equal("", missing.GetUID());
            Assert.StartsWith("GetUID (get types) : ", Assert.Single(missing.GetErrors()));
        }
    }
}
