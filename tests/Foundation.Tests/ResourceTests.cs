/*
 * Checks three things. Every public static string of LogStrings and Resources must be non-empty.
 * Two format strings must produce the expected text from sample arguments. The bundle setup names
 * used in the statistics resources must equal DSConstants.BundleSetupName.
 */
using System;
using System.Linq;
using System.Reflection;
using DataServerCommon;
using DataServerResources.Properties;
using Xunit;

namespace Foundation.Tests
{
    public class ResourceTests
    {
        [Fact]
        public void EveryResourceStringResolvesAndFormatsWithTheCallersArguments()
        {
            // Reflection covers each property, so a new resource is checked without editing this
            // test, and the type and property name become the failure message.
            foreach (var type in new[] { typeof(LogStrings), typeof(Resources) })
                foreach (var p in type.GetProperties(BindingFlags.Public | BindingFlags.Static).Where(p => p.PropertyType == typeof(string)))
                    Assert.False(string.IsNullOrEmpty((string)p.GetValue(null)), type.Name + "." + p.Name);

            Assert.Equal("DataServerCommon.ServiceOptions.Initialize",
                string.Format(LogStrings.DataServerAPIBaseFormat, typeof(ServiceOptions).FullName, "Initialize"));
            Assert.Equal("CoreView Importer - Number of features: 3",
                string.Format(LogStrings.DataServerImportStatFormat, LogStrings.DataServerCoreViewImporter, LogStrings.DataServerFeatureCount, 3));
            Assert.Contains("'{0}'", Resources.DataServerInvalidPart);
            // Embedded in SQL as the attribute name that the importer stores.
            Assert.Equal(DSConstants.BundleSetupName, LogStrings.GetTopStatisticsBundleSetupName);
            Assert.Equal(DSConstants.BundleSetupName, LogStrings.GetHistoricalStatisticsBundleSetupName);
        }
    }
}
